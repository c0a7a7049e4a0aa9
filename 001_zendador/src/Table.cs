/*
 * A report window that shows one data set either as a ListView table or as a Diagramm chart placed
 * at the same spot, keeping only one of the two visible. Column formats in cellfmts decide header
 * text, alignment, width and how each cell value is formatted, and SetCell both edits columns and
 * fills cells. LockTable and UnlockTable bracket bulk updates: while locked, the list is hidden
 * behind a bitmap snapshot, and on unlock the chart is rebuilt from the list cells. DrawIt prints
 * the table across several pages by keeping the next row and page number between calls.
 * LoadXmlData and SaveXmlData persist the chart type, the list-visible flag, the cell formats and,
 * unless data auto-refreshes, every cell value.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Generic;

namespace zendador
{
	/// <summary>
	/// Summary description for tablediagramm.
	/// </summary>
	public class Table : zendador_wnd, Drilldownable
	{
		/// <summary>
		/// Snapshot of the list that OnPaint draws while SetInvisibleList keeps the real control
		/// hidden; null when no snapshot is held.
		/// </summary>
		private Bitmap bmpList;
		/// <summary>
		/// Nesting depth of SetInvisibleList(true) calls; the list is restored only when this drops
		/// back to zero.
		/// </summary>
		private int iAnzVisible;
		private Drilldown dd;
		public TableCell[] cellfmts;

		private Diagramm diagramm;
		/// <summary>
		/// Keyed by the ListViewSubItem object itself, not by position; an entry here replaces the
		/// displayed text wherever GetZuordValue is used.
		/// </summary>
		public Dictionary<object, string> wert_zuord = new Dictionary<object, string>();

		private bool bVorschau = false;
		/// <summary>
		/// Kept between DrawIt calls so that each printed page continues from the first row the
		/// previous page did not fit.
		/// </summary>
		private int iRowPosition = 0;//die zu druckende Zeile
		/// <summary>
		/// Zero means the first page, the only one on which the base header and the column headers
		/// are drawn.
		/// </summary>
		private int iPageNr = 0;
		public DiagrammFmt diagrammfmt;

		/// <summary>
		/// The text is put through the cell's format, and a wert_zuord entry for this subitem takes
		/// precedence over wert.
		/// </summary>
		public void SetLVIText(ListViewItem.ListViewSubItem lvi, TableCell cell, string wert)
		{
			if (cell.bIsText) 
			{
				lvi.Text = wert;
			}
			lvi.Text = cell.GetFormattedCellData(GetZuordValue(lvi, wert));
		}


		/// <summary>
		/// Returns the mapped raw value when one exists, otherwise the displayed text; SaveXmlData
		/// saves cells through this.
		/// </summary>
		public string GetLVIData(ListViewItem.ListViewSubItem lvi)  
		{
			return GetZuordValue(lvi, lvi.Text);
		}

		/// <summary>
		/// Reformats in place; without a wert_zuord entry, the text already shown is fed back into
		/// GetFormattedCellData.
		/// </summary>
		public void RefreshLVIText(ListViewItem.ListViewSubItem lvi, TableCell cell) 
		{
			lvi.Text = cell.GetFormattedCellData(GetZuordValue(lvi, lvi.Text));
		}


		/// <summary>
		/// Calls must come in pairs. For example true, true, false, false moves the counter 1, 2,
		/// 1, 0, and the list reappears only on the last call. A snapshot is taken only if the list
		/// was visible when first hidden.
		/// </summary>
		public void SetInvisibleList(bool bInvisible) 
		{
			if (bInvisible) 
			{
				if (list.Visible) 
				{
					// The list is drawn into a bitmap so that OnPaint can keep showing its content
					// while the control is hidden and changing.
					bmpList = new Bitmap(list.Width, list.Height);
					list.DrawToBitmap(bmpList, new Rectangle(0, 0, list.Width, list.Height));
					list.Visible = false;
				}
				iAnzVisible++;
				return;
			}
			if (--iAnzVisible == 0)
			{
				// Visibility is restored only if a snapshot exists, i.e. only if the list was
				// visible when hiding began.
				Bitmap bmpDispose = bmpList;
				if (bmpDispose != null) 
				{
					list.Visible = true;
				}
				bmpList = null;
				bmpDispose?.Dispose();

			}

		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			if (bmpList != null) 
			{
				// Draws the snapshot at the list's own bounds, so the hidden list appears
				// unchanged.
				e.Graphics.DrawImage(bmpList, new Rectangle(list.Location, list.Size));
			}
		}
		public void SetVorschau(bool bInklStapel) 
		{
			bVorschau = bInklStapel;
		}

		public bool GetVorschau() 
		{
			return bVorschau;
		}

		public override Bitmap ToBitmap(Size sz)
		{
			return null;
		}

		/// <summary>
		/// Must be called repeatedly until bHasMorePages is false. Each call fills rec with as many
		/// rows as fit and moves rec down as it goes. In chart mode the chart is drawn on a single
		/// page instead.
		/// </summary>
		public override void DrawIt(ref Rectangle rec, Graphics g, ref bool bHasMorePages)
		{
			if (iPageNr == 0) base.DrawIt (ref rec, g, ref bHasMorePages);
			if (list.Visible) 
			{
				float fWidth = 0;
				float[] afWidth = new float[list.Columns.Count];
				for (int i = 0; i < list.Columns.Count; i++) 
				{
					fWidth += afWidth[i] = list.Columns[i].Width;
				}
				// Scales screen column widths to the print width in the same proportions; for
				// example, widths 100 and 300 printed into 800 become 200 and 600.
				for (int i = 0; i < afWidth.Length; i++) 
				{
					afWidth[i] = rec.Width * (afWidth[i] / fWidth);
				}
				Font fontNormal = @global.RealFont(list.Font);
				Font fontBold = @global.RealFont(new Font(fontNormal, FontStyle.Bold));
				int X = 0;
				if (iPageNr == 0) 
				{
					// Header height is the bold font height plus 2 pixels of padding above and
					// below the text.
					int H = fontBold.Height + 4;
					for (int i = 0; i < list.Columns.Count; i++) 
					{
						Rectangle rec2 = new Rectangle(rec.Left + X, rec.Top, (int)afWidth[i], H);
						X += (int)afWidth[i];
						g.FillRectangle(Brushes.LightGray, rec2);
						g.DrawRectangle(Pens.Black, rec2);
						string s = list.Columns[i].Text;
						SizeF szF = g.MeasureString(s, fontBold);
						Rectangle rec3 = new Rectangle(rec2.Left + 2, rec2.Top + 2, rec2.Width - 4, rec2.Height - 4);
						bool bShorted = false;
						// Drops one character at a time until the text plus "..." fits; an empty
						// string ends the loop even if it still does not fit.
						while (s.Length > 0 && szF.Width > rec3.Width) 
						{
							s = s.Remove(s.Length - 1);
							szF = g.MeasureString(s + "...", fontBold);
							bShorted = true;
						}
						if (bShorted) s = s + "...";
						// Left and right alignment follow the column; any other alignment is
						// centred using the last measured width.
						if (list.Columns[i].TextAlign == HorizontalAlignment.Left) 
						{
							g.DrawString(s, fontBold, Brushes.Black, rec3.Location);
						}
						else if (list.Columns[i].TextAlign == HorizontalAlignment.Right)
						{
							g.DrawString(s, fontBold, Brushes.Black, new PointF(rec3.Right - szF.Width, rec3.Top));
						}
						else
						{
							g.DrawString(s, fontBold, Brushes.Black, new PointF(rec3.Left + (rec3.Width - szF.Width) / 2, rec3.Top));
						}
					}
					// Moves the printable area below the header row so that data rows start
					// beneath it.
					rec.Y += H;
					rec.Height -= H;
					X = 0;
				}
				// A row is drawn only while more than one row height remains, so a partial row
				// never runs past the page.
				while (iRowPosition < list.Items.Count && rec.Height > fontNormal.Height + 4) 
				{
					int H = fontNormal.Height + 4;
					for (int i = 0; i < list.Columns.Count; i++) 
					{
						Rectangle rec2 = new Rectangle(rec.Left + X, rec.Top, (int)afWidth[i], H);
						X += (int)afWidth[i];
						g.DrawRectangle(Pens.Black, rec2);
						string s;
						// Rows with fewer subitems than columns print the missing cells as empty,
						// still framed.
						if (list.Items.Count > iRowPosition && list.Items[iRowPosition].SubItems.Count > i) 
						{
							s = list.Items[iRowPosition].SubItems[i].Text;
						}
						else 
						{
							s = string.Empty;
						}
						SizeF szF = g.MeasureString(s, fontNormal);
						Rectangle rec3 = new Rectangle(rec2.Left + 2, rec2.Top + 2, rec2.Width - 4, rec2.Height - 4);
						bool bShorted = false;
						while (s.Length > 0 && szF.Width > rec3.Width) 
						{
							s = s.Remove(s.Length - 1);
							szF = g.MeasureString(s + "...", fontNormal);
							bShorted = true;
						}
						if (bShorted) s = s + "...";
						if (list.Columns[i].TextAlign == HorizontalAlignment.Left) 
						{
							g.DrawString(s, fontNormal, Brushes.Black, rec3.Location);
						}
						else if (list.Columns[i].TextAlign == HorizontalAlignment.Right)
						{
							g.DrawString(s, fontNormal, Brushes.Black, new PointF(rec3.Right - szF.Width, rec3.Top));
						}
						else
						{
							g.DrawString(s, fontNormal, Brushes.Black, new PointF(rec3.Left + (rec3.Width - szF.Width) / 2, rec3.Top));
						}
					}
					rec.Y += H;
					rec.Height -= H;
					X = 0;
					iRowPosition++;
				}
				// When rows remain, the next call continues the same print job. Otherwise both
				// counters reset so the next print starts again at row 0.
				if (bHasMorePages = (iRowPosition < list.Items.Count)) 
				{
					iPageNr++;
				}
				else 
				{
					iRowPosition = 0;
					iPageNr = 0;
				}
			}
			else 
			{
				// Chart mode renders the diagram into a metafile of the target size at 72 and then
				// scales it into rec as one page.
				System.Drawing.Imaging.Metafile mf = PdfDoc.GetMetaRange(new Rectangle(0, 0, rec.Width, rec.Height), 72);
				{
					System.Drawing.Graphics gdiF = System.Drawing.Graphics.FromImage(mf);
					diagramm.Draw(gdiF, rec.Size, true);
					gdiF.Flush();
					gdiF.Dispose();
					g.DrawImage(mf, rec.X, rec.Y, rec.Width, rec.Height);
					bHasMorePages = false;
				}
			}
		}

		public Table() : this(ZENDADOR_CTRLS.TABLE, new REFRESH_TABLE_INFO()) {}

		public Table(ZENDADOR_CTRLS type, REFRESH_TABLE_INFO fti) : base(type, fti)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			btnChangeType.SetButtonImage(Properties.Resources.exchange);
			// Replaces the button image according to the icon colour set; any colour not listed
			// gets the green image.
			switch (IconSet.IconColor)
			{
				case IconColor.Blue:
					btnChangeType.SetButtonImage(Properties.Resources.objects_exchange_blue);
					break;
				case IconColor.Orange:
					btnChangeType.SetButtonImage(Properties.Resources.objects_exchange_orange);
					break;
				case IconColor.Yellow:
					btnChangeType.SetButtonImage(Properties.Resources.objects_exchange_yellow);
					break;
				case IconColor.White:
					btnChangeType.SetButtonImage(Properties.Resources.objects_exchange_white);
					break;
				default:
					btnChangeType.SetButtonImage(Properties.Resources.objects_exchange_green);
					break;
			}

			// Created here rather than in InitializeComponent, at the same location as the list;
			// SetListe hands it the ListView it displays.
			diagramm = new Diagramm(btnChangeType);
			diagramm.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
				| AnchorStyles.Left) 
				| AnchorStyles.Right;
			diagramm.BackColor = Color.WhiteSmoke;
			diagramm.Font = @global.RealFont(new System.Drawing.Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0))));
			diagramm.Location = new Point(3, 34);
			diagramm.Margin = new Padding(4);
			diagramm.Name = "diagramm";
			diagramm.Size = new Size(365, 283);
			diagramm.TabIndex = 6;
			this.Controls.Add(this.diagramm);
			diagramm.SetEinheiten(string.Empty, false, string.Empty, false);
			diagramm.SetListe(list);

			dd = new Drilldown(DRILLDOWN_ITEMS.TABELLE, list, this);
			this.DoubleBuffered = true;
		}

		/// <summary>
		/// Describes the selected row as its subitem texts joined by tabs, for example "Rent" and
		/// "120" become "Rent\t120". MultiSelect is off, so only the first selection matters.
		/// Without a selection, only the base fields are filled.
		/// </summary>
		public override void GetDrilldownInfo(DRILLDOWN_INFO info)
		{
			base.GetDrilldownInfo (info);
			if (list.SelectedItems.Count > 0) 
			{
				info.item_info = string.Empty;
				if (fti != null && fti is REFRESH_TABLE_INFO)
				{
					info.properties = (fti as REFRESH_TABLE_INFO).fibu_info;
				}
				foreach (ListViewItem.ListViewSubItem lvi in list.SelectedItems[0].SubItems) 
				{
					if (info.item_info.Length > 0) info.item_info += "\t";
					info.item_info += lvi.Text;
				}
			}
		}
		public void SetLeftColumnAlign() { }

		/// <summary>
		/// Leaves the list hidden and the diagram refresh off; a later UnlockTable is needed to
		/// show the table again.
		/// </summary>
		public void RefreshGruppenwerteVergleich()
		{
			LockTable();
			ClearTable();
		}

		/// <summary>
		/// Asks for new data by sending REFRESH_DATA with the table's refresh info.
		/// </summary>
		public void RefreshTable()
		{
			if ((fti as REFRESH_TABLE_INFO).fibu_id == 311)
			{
				ZENDADOR_MSG.Send(ZENDADOR_MSGS.REFRESH_DATA, fti as REFRESH_TABLE_INFO);
			}
			else
			{
				ZENDADOR_MSG.Send(ZENDADOR_MSGS.REFRESH_DATA, fti as REFRESH_TABLE_INFO);
			}
		}

		public override bool ShowRefreshButton()
		{
			return true;
		}
		/// <summary>
		/// The refresh message is sent before the base class handles the click.
		/// </summary>
		public override void OnRefreshButtonClick(bool bSendRefreshMessage)
		{
			RefreshTable();
			base.OnRefreshButtonClick(bSendRefreshMessage);
		}

		/// <summary>
		/// Reapplies cellfmts to headers and reformats every cell that has a format. Both steps run
		/// while the list is hidden behind its snapshot.
		/// </summary>
		public override void OnPropertiesChanged()
		{
			SetInvisibleList(true);
			for (int i = 0; i < list.Columns.Count; i++) 
			{
				if (cellfmts.Length > i) 
				{

					list.Columns[i].Text = cellfmts[i].sName;
					list.Columns[i].TextAlign = cellfmts[i].align;
					if (cellfmts[i].bAutoWidth) 
					{
						// An auto-width column is sized to its content but never narrower than
						// iWidth; for example, content needing 60 with iWidth 80 gives 80.
						list.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
						if (list.Columns[i].Width < cellfmts[i].iWidth) list.Columns[i].Width = cellfmts[i].iWidth;
					} 
					else 
					{
						// Fixed columns take iCurWidth, the width last set by the user or loaded
						// from XML.
						list.Columns[i].Width = cellfmts[i].iCurWidth;
					}
				}
			}
			for (int i = 0; i < list.Items.Count; i++) 
			{
				ListViewItem lvi = list.Items[i];
				for (int j = 0; j < lvi.SubItems.Count; j++) 
				{
					if (j < cellfmts.Length)
						RefreshLVIText(lvi.SubItems[j], cellfmts[j]);
				}
			}
			SetInvisibleList(false);
		}

		public override void OnSetFullScreen()
		{
			// Stops the diagram's refresh timer while full screen and restarts it after full
			// screen closes.
			diagramm.ActivateRefreshTimer(false);
			base.OnSetFullScreen ();
		}

		public override void OnClosingFullScreen()
		{
			base.OnClosingFullScreen ();
			diagramm.ActivateRefreshTimer(true);
		}

		/// <summary>
		/// The order matters: the base call loads the definition, the mapping must exist before
		/// diagrammfmt is read, and the allowed chart types and columns come last.
		/// </summary>
		public override void SetDefinitionID(int fibu_id)
		{
			base.SetDefinitionID (fibu_id);
			
			SetDiagrammDataZuordnung((definition as def.VALRITOTable).diagramm_data_zuordnung);
			// Reads only the first X mapping; without a mapping both stay false.
			diagramm.bTextVer = (diagrammfmt.fmtsX.Length > 0 && diagrammfmt.fmtsX[0].vertikal && diagrammfmt.fmtsX[0].istext);
			diagramm.bTextHor = (diagrammfmt.fmtsX.Length > 0 && !diagrammfmt.fmtsX[0].vertikal && diagrammfmt.fmtsX[0].istext);
			SetValidDiagrammTypes((definition as def.VALRITOTable).valid_diagramm_types);
			SetTableColumns((definition as def.VALRITOTable).columnformat);
		}

		/// <summary>
		/// Pairs with UnlockTable: layout, diagram refresh and list visibility are all suspended
		/// until then.
		/// </summary>
		public void LockTable() 
		{
			list.SuspendLayout();
			diagramm.SetRefresh(false);
			SetInvisibleList(true);
		}

		/// <summary>
		/// Rebuilds the chart from the list before turning refresh back on. It then refreshes
		/// header text and auto widths; fixed widths keep their current size.
		/// </summary>
		public void UnlockTable() 
		{

			SetDiagrammDataFromList();
			diagramm.SetRefresh(true);
			for (int i = 0; i < list.Columns.Count; i++) 
			{
				if (cellfmts.Length > i) 
				{
					list.Columns[i].Text = cellfmts[i].sName;
					list.Columns[i].TextAlign = cellfmts[i].align;
					if (cellfmts[i].bAutoWidth) 
					{
						list.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
						if (list.Columns[i].Width < cellfmts[i].iWidth) list.Columns[i].Width = cellfmts[i].iWidth;
					}
				}
			}
			SetInvisibleList(false);
			list.PerformLayout();
		}

		#region Laden und Speichern

		/// <summary>
		/// Builds the property editor from the definition's input boxes and reports the window as
		/// sizeable.
		/// </summary>
		public override WndPropCtrl GetPropCtrl(out bool sizeable, out int unique_id)
		{
			unique_id = 23;
			sizeable = true;
			Table_Prop ep = new Table_Prop();
			ep.SetInputBoxes((definition as def.VALRITOTable).input_boxes);
			return ep;
		}

		/// <summary>
		/// Discards all headers and rebuilds them and cellfmts from the format string, using each
		/// format's iWidth; rows are kept.
		/// </summary>
		public void SetTableColumns(string columnformat) 
		{
			string[] fmts = TableCell.SplitCellFmt(columnformat);
			list.Columns.Clear();
			cellfmts = new TableCell[fmts.Length];
			for (int i = 0; i < cellfmts.Length; i++) 
			{
				TableCell cell;
				cellfmts[i] = cell = new TableCell(fmts[i], i);
		
				list.Columns.Add(cell.sName, cell.iWidth, cell.align);
			}
		}
		/// <summary>
		/// The reverse of SetTableColumns: joins each format's GetFormatInfo string into one format
		/// string.
		/// </summary>
		public string GetTableColumns() 
		{
			string[] fmts = new string[cellfmts.Length];
			for (int i = 0; i < cellfmts.Length; i++) 
			{
				fmts[i] = cellfmts[i].GetFormatInfo();
			}
			return TableCell.CreateCellFmt(fmts);
		}

		/// <summary>
		/// Bit 1 allows the pie type, 2 the bar type and 4 the line type. A current type that is
		/// not allowed falls back to the next allowed one in the listed order; for example, bar
		/// with mask 5 becomes pie. With mask 0 the diagram is hidden. Other types are left as they
		/// are.
		/// </summary>
		public void SetValidDiagrammTypes(int valid_diagramm_types)
		{
			switch (diagramm.type) 
			{
				case DIAGRAMM_TYPE.KREISDIAGRAMM:
					if ((valid_diagramm_types & 1) != 1) 
					{
						if ((valid_diagramm_types & 2) == 2) 
						{
							diagramm.type = DIAGRAMM_TYPE.BALKENDIAGRAMM;
						}
						else if ((valid_diagramm_types & 4) == 4)
 						{
							diagramm.type = DIAGRAMM_TYPE.LINIENDIAGRAMM;
						}
						else 
						{
							diagramm.Visible = false;
						}
					}
					break;
				case DIAGRAMM_TYPE.BALKENDIAGRAMM:
					if ((valid_diagramm_types & 2) != 2) 
					{
						if ((valid_diagramm_types & 1) == 1) 
						{
							diagramm.type = DIAGRAMM_TYPE.KREISDIAGRAMM;
						}
						else if ((valid_diagramm_types & 4) == 4)
						{
							diagramm.type = DIAGRAMM_TYPE.LINIENDIAGRAMM;
						}
						else 
						{
							diagramm.Visible = false;
						}
					}
					break;
				case DIAGRAMM_TYPE.LINIENDIAGRAMM:
					if ((valid_diagramm_types & 4) != 4) 
					{
						if ((valid_diagramm_types & 2) == 2) 
						{
							diagramm.type = DIAGRAMM_TYPE.BALKENDIAGRAMM;
						}
						else if ((valid_diagramm_types & 1) == 1)
						{
							diagramm.type = DIAGRAMM_TYPE.KREISDIAGRAMM;
						}
						else 
						{
							diagramm.Visible = false;
						}
					}
					break;
			}
			diagramm.SetValidTypes(valid_diagramm_types);
			diagramm.Refresh();
		}

		public void SetDiagrammDataZuordnung(string diagramm_data_zuordnung)
		{
			// An empty mapping allows no chart type, which hides the diagram; a DiagrammFmt is
			// still built from the string.
			if (string.IsNullOrEmpty(diagramm_data_zuordnung))
			{
				SetValidDiagrammTypes(0);
			}
			diagrammfmt = new DiagrammFmt(diagramm_data_zuordnung);
		}
		/// <summary>
		/// Negative columns are ignored; the format name and the header text are each updated only
		/// if that index exists.
		/// </summary>
		public void SetColumnText(int column, string text) 
		{
			if (column >= 0) 
			{
				if (column < cellfmts.Length) 
				{
					cellfmts[column].sName = text;
				}
				if (column < list.Columns.Count) 
				{
					list.Columns[column].Text = text;
				}
			}
		}

		/// <summary>
		/// A negative row means a column edit: a non-empty wert is a format that creates a column,
		/// and an empty wert removes the column. A row of 0 or more sets one cell, adding rows and
		/// subitems as needed. Columns without a header are ignored.
		/// </summary>
		public void SetCell(int row, int column, string wert) 
		{
			if (row < 0) 
			{
				if (wert.Length > 0)
				{
					// Past the end: with 2 columns, SetCell(-1, 4, f) adds empty-format columns 2
					// and 3 and then column 4, giving 5 columns.
					if (cellfmts.Length <= column) 
					{
						TableCell[] newfmts = new TableCell[column + 1];
						int i = 0;
						for (; i < cellfmts.Length;i++) 
						{
							newfmts[i] = cellfmts[i];
						}
						// Pads the gap with empty-format columns, each with its own ListView
						// header, before the target column.
						while (i < column) 
						{
							newfmts[i] = new TableCell(string.Empty, i);
							list.Columns.Add(newfmts[i].sName, newfmts[i].iCurWidth, newfmts[i].align);
							i++;
						}
						newfmts[column] = new TableCell(wert, column);
						ColumnHeader lvc = new ColumnHeader();
						lvc.Text = newfmts[column].sName;
						lvc.Width = newfmts[column].iCurWidth;
						lvc.TextAlign = newfmts[column].align;
						list.Columns.Add(lvc);
						cellfmts = newfmts;
						return;
					}
					else 
					{
						// Inside the range: the new format is inserted and later ones shift right,
						// so [A,B,C] with column 1 becomes [A,f,B,C].
						TableCell[] newfmts = new TableCell[cellfmts.Length + 1];
						int i = 0;
						int n = 0;
						for (; i < column; i++) 
						{
							newfmts[n++] = cellfmts[i];
						}
						newfmts[n] = new TableCell(wert, column);
						ColumnHeader lvc = new ColumnHeader();
						lvc.Text = newfmts[n].sName;
						lvc.Width = newfmts[n].iCurWidth;
						lvc.TextAlign = newfmts[n].align;
						// The header goes in at the same index as the format, keeping headers and
						// cellfmts aligned.
						list.Columns.Insert(n++, lvc);
						for (; n < newfmts.Length; n++) 
						{
							newfmts[n] = cellfmts[i++];
						}
						cellfmts = newfmts;
						return;
					}
				}
				else 
				{
					// Removal copies every format except the one at the removed index, so [A,B,C]
					// with column 1 becomes [A,C].
					if (column < list.Columns.Count) 
					{
						list.Columns.RemoveAt(column);
						int i = 0;
						TableCell[] newfmts = new TableCell[cellfmts.Length - 1];
						for (int n = 0; n < newfmts.Length; n++) 
						{
							if (i == column) i++;
							newfmts[n] = cellfmts[i];
							i++;
						}
						cellfmts = newfmts;
					}
				}
			}
			else 
			{
				if (column >= list.Columns.Count) return;

				while (list.Items.Count <= row) 
				{
					list.Items.Add(new ListViewItem());
				}
				while (list.Items[row].SubItems.Count <= column) 
				{
					list.Items[row].SubItems.Add(new ListViewItem.ListViewSubItem());
				}
				SetLVIText(list.Items[row].SubItems[column], cellfmts[column],  wert);
			}
		}

		/// <summary>
		/// Series i pairs the mapping fmtsX[i] with fmtsY[i]. A vertical mapping reads column nr
		/// down the rows; a horizontal one reads row nr across the subitems. Text mappings use the
		/// position n as the value and the cell text as the title. Numbers that fail to parse count
		/// as 0.
		/// </summary>
		public void SetDiagrammDataFromList()
		{
			diagramm.ClearWerte();
			for (int i = 0; i < diagrammfmt.fmtsX.Length; i++) 
			{
				// No points are read unless the first row has at least one subitem.
				bool bD = list.Items.Count > 0 && list.Items[0].SubItems.Count > 0;
				for (int n = 0; bD; n++)
				{
					decimal x;
					string title = string.Empty;
					if (diagrammfmt.fmtsX[i].vertikal) 
					{
						if (diagrammfmt.fmtsX[i].istext) 
						{
							x = n;
							title = list.Items[n].SubItems[diagrammfmt.fmtsX[i].nr].Text;
						}
						else if (!decimal.TryParse(GetZuordValue(list.Items[n].SubItems[diagrammfmt.fmtsX[i].nr], list.Items[n].SubItems[diagrammfmt.fmtsX[i].nr].Text), out x)) 
						{
							x = 0.0M;
						}
						// Reading stops at the first following row whose first text is empty; the
						// Y mapping computes this flag again, and its result is the one that
						// counts.
						bD = list.Items.Count > n + 1 && list.Items[n + 1].Text.Length > 0;
					}
					else  
					{
						if (diagrammfmt.fmtsX[i].istext) 
						{
							x = n;
							title = list.Items[diagrammfmt.fmtsX[i].nr].SubItems[n].Text;
						}
						else if (!decimal.TryParse(GetZuordValue(list.Items[diagrammfmt.fmtsX[i].nr].SubItems[n], list.Items[diagrammfmt.fmtsX[i].nr].SubItems[n].Text), out x)) 
						{
							x = 0.0M;
						}
						bD = list.Items[diagrammfmt.fmtsX[i].nr].SubItems.Count > n + 1 && list.Items[diagrammfmt.fmtsX[i].nr].SubItems[n + 1].Text.Length > 0;
					}
					// Example with vertical text X in column 0 and numeric Y in column 1, rows
					// ("Jan","5"), ("Feb","x"), ("",""): the points are (0,5,"Jan") and
					// (1,0,"Feb"), and reading stops at row 2.
					decimal y;
					if (diagrammfmt.fmtsY[i].vertikal) 
					{
						if (diagrammfmt.fmtsY[i].istext) 
						{
							y = n;
							title = list.Items[n].SubItems[diagrammfmt.fmtsY[i].nr].Text;
						}
						else if (!decimal.TryParse(GetZuordValue(list.Items[n].SubItems[diagrammfmt.fmtsY[i].nr], list.Items[n].SubItems[diagrammfmt.fmtsY[i].nr].Text), out y)) 
						{
							y = 0.0M;
						}
						bD = list.Items.Count > n + 1 && list.Items[n + 1].Text.Length > 0;
					}
					else  
					{
						if (diagrammfmt.fmtsY[i].istext) 
						{
							y = n;
							title = list.Items[diagrammfmt.fmtsY[i].nr].SubItems[n].Text;
						}
						else if (!decimal.TryParse(GetZuordValue(list.Items[diagrammfmt.fmtsY[i].nr].SubItems[n], list.Items[diagrammfmt.fmtsY[i].nr].SubItems[n].Text), out y)) 
						{
							y = 0.0M;
						}
						bD = list.Items[diagrammfmt.fmtsY[i].nr].SubItems.Count > n + 1 && list.Items[diagrammfmt.fmtsY[i].nr].SubItems[n + 1].Text.Length > 0;
					}

					diagramm.AddWert(i, x, y, title, System.Drawing.Color.Black);
				}
				// A series takes its Y column's header as its title only when that column's format
				// has bShowTextInDiagramm set.
				if (cellfmts.Length > diagrammfmt.fmtsY[i].nr && list.Columns.Count > diagrammfmt.fmtsY[i].nr && cellfmts[diagrammfmt.fmtsY[i].nr].bShowTextInDiagramm) 
				{
					diagramm.SetTitle(i, list.Columns[diagrammfmt.fmtsY[i].nr].Text);
				} 
				else 
				{
					diagramm.SetTitle(i, string.Empty);
				}
			}
			diagramm.ForcedRefresh();
		}

		/// <summary>
		/// Removes the rows and the chart values but keeps the columns and cellfmts.
		/// </summary>
		public void ClearTable() 
		{
			list.Items.Clear();
			diagramm.ClearWerte();
		}

		/// <summary>
		/// Attributes come first: the chart type, the list flag and the formats, which reuse
		/// existing headers, add missing ones and drop extras. Then each tabledata attribute name,
		/// minus its first character, is split by Const.y_split into a row and then a column. Cells
		/// without a format are created but left empty.
		/// </summary>
		public override zendador_wnd LoadXmlData(XmlDocument doc, XmlNode data, IZendadorProxy zendadorProxy) 
		{
			base.LoadXmlData (doc, data, zendadorProxy);
			foreach (XmlAttribute att in data.Attributes) 
			{
				if (att.Name.CompareTo("fibu_info") == 0) 
				{
					(fti as REFRESH_TABLE_INFO).fibu_info = att.Value;
				}
				else if (att.Name.CompareTo("diagramm_type") == 0) 
				{
					// Bit 0x8000 marks list view and the low bits hold the chart type; for
					// example, 0x8000 | t shows the list with type t kept for the chart.
					int n = int.Parse(att.Value);
					diagramm.type = (DIAGRAMM_TYPE)(n & ~0x8000);
					bool bListe;
					list.Visible = bListe = diagramm.bListeVisible = (n & 0x8000) == 0x8000;
					diagramm.Visible = !bListe;
				} 
				else if (att.Name.CompareTo("zellenformat") == 0) 
				{
					string[] fmts = TableCell.SplitCellFmt(att.Value);
					cellfmts = new TableCell[fmts.Length];
					int i = 0;
					for (; i < fmts.Length; i++) 
					{
						cellfmts[i] = new TableCell(fmts[i], i);
						if (list.Columns.Count > i) 
						{
							list.Columns[i].Text = cellfmts[i].sName;
							list.Columns[i].TextAlign = cellfmts[i].align;
							list.Columns[i].Width = cellfmts[i].iCurWidth;
						} 
						else 
						{
							list.Columns.Add(cellfmts[i].sName, cellfmts[i].iCurWidth, cellfmts[i].align);
						}
					}
					while (list.Columns.Count > i) 
					{
						list.Columns.RemoveAt(i);
					}
				}
			}
			foreach (XmlNode node in data.ChildNodes) 
			{
				if (node.Name.CompareTo("tabledata") == 0) 
				{
					foreach (XmlAttribute at in node.Attributes) 
					{
						string[] strAtt = at.Name.Substring(1).Split(Const.y_split);
						int y = int.Parse(strAtt[0]);
						int x = int.Parse(strAtt[1]);
						while (list.Items.Count <= y) {
							list.Items.Add(new ListViewItem());
						}
						while (list.Items[y].SubItems.Count <= x) {
							list.Items[y].SubItems.Add(new ListViewItem.ListViewSubItem());
						}
						if (x < cellfmts.Length)
							SetLVIText(list.Items[y].SubItems[x], cellfmts[x], at.Value);
					}

				}
			}
			return this;
		}
		
		/// <summary>
		/// Stops if the base class does not save. Formats are written with the current column
		/// widths. Cell values are written only when the definition does not auto-refresh, as
		/// mapped raw values from GetLVIData.
		/// </summary>
		public override bool SaveXmlData(XmlDocument doc, System.Xml.XmlElement data) 
		{
			if (!base.SaveXmlData (doc, data)) return false;

			data.SetAttribute("fibu_info", (fti as REFRESH_TABLE_INFO).fibu_info);
			int n = (int)diagramm.type;
			if (diagramm.bListeVisible) 
			{
				n |= 0x8000;
			}
			data.SetAttribute("diagramm_type", n.ToString());
			string fmt = string.Empty;
			if (cellfmts.Length != 0) 
			{
				string[] fmts = new string[cellfmts.Length];
				for (int i = 0; i < cellfmts.Length; i++) 
				{
					// Copies the current column width into iCurWidth first, so a later load
					// restores the widths the user set.
					cellfmts[i].iCurWidth = list.Columns[i].Width;
					fmts[i] = cellfmts[i].GetFormatInfo();
				}
				fmt = TableCell.CreateCellFmt(fmts);
			}
			data.SetAttribute("zellenformat", fmt);
			if (!(definition as def.VALRITOTable).auto_refresh) 
			{
				XmlElement td = doc.CreateElement("tabledata");
				for (int i = 0; i < list.Items.Count; i++) 
				{
					ListViewItem lvi = list.Items[i];
					for (int m = 0; m < lvi.SubItems.Count; m++) 
					{
						string key = "x" + i.ToString() + "y" + m.ToString();
						string value = GetLVIData(lvi.SubItems[m]);
						try 
						{
							td.SetAttribute(key, value);
						} 
						catch (Exception exc) 
						{
							@global.ShowZendaDorErrMsg(exc.ToString());
						}
					}
				}
				data.AppendChild(td);
			}
			return true;
		}

		public override void DoLinking(ArrayList linking)
		{
			base.DoLinking(linking);
			// Without auto refresh, the cells loaded from XML are the only data, so the chart is
			// rebuilt from them.
			if (!(definition as def.VALRITOTable).auto_refresh) 
			{
				SetDiagrammDataFromList();
			}
		}

		#endregion

		#region Events

		private void list_VisibleChanged(object sender, EventArgs e)
		{
			// diagramm can still be null while InitializeComponent runs; the equality check ends
			// the back-and-forth once the two controls differ.
			if (diagramm != null && diagramm.Visible == list.Visible) 
			{
				diagramm.Visible = !list.Visible;
			}
		}

		private void diagramm_VisibleChanged(object sender, EventArgs e)
		{
			if (list != null && list.Visible == diagramm.Visible) 
			{
				list.Visible = !diagramm.Visible;
			}
		}

		private void Table_BackColorChanged(object sender, EventArgs e)
		{
			diagramm.BackColor = this.BackColor;
		}

		#endregion

		#region change Columnwidth

		/// <summary>
		/// Keeps iCurWidth in step with user resizing, but only for columns that have both a format
		/// and a header.
		/// </summary>
		private void list_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
		{
			for (int i = 0; i < cellfmts.Length && i < list.Columns.Count; i++) 
			{
				cellfmts[i].iCurWidth = list.Columns[i].Width;
			}
		}

		#endregion

		/// <summary>
		/// The lookup uses the key object itself, so only the very same subitem instance finds its
		/// entry.
		/// </summary>
		private string GetZuordValue(object key, string sDefault) 
		{
			if (wert_zuord.ContainsKey(key)) return wert_zuord[key];
			return sDefault;
		}


		#region Vom Designer generierter Code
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
		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.list = new System.Windows.Forms.ListView();
			this.label1 = new System.Windows.Forms.Label();
			this.btnChangeType = new XPButton();
			this.SuspendLayout();
			// 
			// list
			// 
			this.list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.list.FullRowSelect = true;
			this.list.GridLines = true;
			this.list.HideSelection = false;
			this.list.Location = new System.Drawing.Point(3, 34);
			this.list.MultiSelect = false;
			this.list.Name = "list";
			this.list.Size = new System.Drawing.Size(347, 283);
			this.list.TabIndex = 0;
			this.list.UseCompatibleStateImageBehavior = false;
			this.list.View = System.Windows.Forms.View.Details;
			this.list.VisibleChanged += new System.EventHandler(this.list_VisibleChanged);
			this.list.ColumnWidthChanged += new ColumnWidthChangedEventHandler(this.list_ColumnWidthChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(5, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(0, 13);
			this.label1.TabIndex = 7;
			// 
			// btnChangeType
			// 
			this.btnChangeType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnChangeType.BackgroundImage = global::zendador.Properties.Resources.exchange;
			this.btnChangeType.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnChangeType.Location = new System.Drawing.Point(352, 34);
			this.btnChangeType.Name = "btnChangeType";
			this.btnChangeType.Size = new System.Drawing.Size(20, 20);
			this.btnChangeType.TabIndex = 8;
			this.btnChangeType.Text = "Anzeige wechseln";
			// 
			// Table
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnChangeType);
			this.Controls.Add(this.list);
			this.Controls.Add(this.label1);
			this.Name = "Table";
			this.Size = new System.Drawing.Size(375, 321);
			this.BackColorChanged += new System.EventHandler(this.Table_BackColorChanged);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.list, 0);
			this.Controls.SetChildIndex(this.lblTitle, 0);
			this.Controls.SetChildIndex(this.btnChangeType, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Shares its location with diagramm; the visibility handlers keep exactly one of the two
		/// shown.
		/// </summary>
		public System.Windows.Forms.ListView list;
		private System.Windows.Forms.Label label1;
		private XPButton btnChangeType;
	}

	/// <summary>
	/// Plain holder of two flags and an index with no behaviour of its own; all fields start as
	/// false or 0.
	/// </summary>
	public class DFMT 
	{
		public bool vertikal, istext;
		public int nr;
		public DFMT() {}
	}
}

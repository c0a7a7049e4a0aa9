/*
 * Shows a delimited text file, tab-separated by default, as a table: the first line gives the
 * column headers and each later line gives one row. OnRefreshButtonClick reads the file in the
 * chosen encoding and fills the list. It also fills wert_zuord, which maps each cell object to its
 * raw text. It then fits cellfmts to the column count, and OnPropertiesChanged reformats every
 * cell from that raw text. SaveXmlData and LoadXmlData persist the path, column formats, encoding
 * id and separator, and DoLinking starts a refresh once linking is done. DrawIt prints the table
 * across several pages and keeps its row and page position in fields between calls.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace zendador
{
    public class ExternTable : zendador_wnd
    {
        /// <summary>
        /// Passed to Encodings.GetEncoding when reading. It is written as the "encoding" attribute
        /// only while cellfmts is non-null.
        /// </summary>
        public int encoding_id;

        /// <summary>
        /// Splits both the header line and the data lines. It is saved as "trennzeichen" and
        /// restored from the first character of that attribute.
        /// </summary>
        public char cTrennzeichen
        {
            get { return trennzeichen; }
            set { trennzeichen = value; }
        }
        private char trennzeichen = '\t';

        /// <summary>
        /// Null until a path is loaded or set, and a refresh does nothing while it is null.
        /// </summary>
        public FileInfo file;
        /// <summary>
        /// Holds one format per list column, by index. It is null until a refresh or a load with
        /// "zellenformat" builds it, and each refresh pads or trims it to the column count.
        /// </summary>
        public TableCell[] cellfmts = null;
        private const string sTabCellStdFmt = "";

        /// <summary>
        /// Keyed by the ListViewItem sub-item objects themselves, with the unformatted file text as
        /// the value. Formatting can therefore always start again from the raw value after a cell's
        /// Text has been replaced.
        /// </summary>
        public Dictionary<object, string> wert_zuord = new Dictionary<object, string>();

        public ExternTable() : base(ZENDADOR_CTRLS.EXTERN_TABLE, null)
        {
            InitializeComponent();
        }

        public override bool ShowRefreshButton()
        {
            return true;
        }

        /// <summary>
        /// The property panel has a fixed size. unique_id -1 makes WndPropDlg neither restore nor
        /// store a location and size for this window.
        /// </summary>
        public override WndPropCtrl GetPropCtrl(out bool sizeable, out int unique_id)
        {
            unique_id = -1;
            sizeable = false;
            return new ExternTable_Prop();
        }

        public override void OnRefreshButtonClick(bool bSendRefreshMessage)
        {
            if (file == null)
            {
                return;
            }
            // A new FileInfo rereads the file attributes, so Exists describes the file as it is
            // now rather than when the object was created.
            file = new FileInfo(file.FullName); // Attribute aktualisieren

            if (!file.Exists)
            {
                global.ShowZendaDorErrMsg("Die Datei '" + file.FullName + "' konnte nicht gefunden werden.\nBitte überprüfen Sie den Pfad oder entfernen Sie das Element aus dem Cockpit.");
                return;
            }

            // ListView.Clear removes the columns as well as the items, which is why the headers
            // are added again below. The old sub-item keys are dropped from wert_zuord along with
            // them.
            list.Clear();
            wert_zuord.Clear();
            // Layout stays suspended during the bulk insert and is resumed in the finally block,
            // whether or not reading succeeds.
            list.SuspendLayout();

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(file.FullName, Encodings.GetEncoding(encoding_id));

                // Tabellenkopf einlesen
                string sLine;
                // An empty file adds no columns. The reconciliation below then shrinks cellfmts to
                // an empty array.
                if ((sLine = sr.ReadLine()) != null)
                {
                    string[] sHk = sLine.Split(cTrennzeichen);
                    for (int i = 0; i < sHk.Length; i++)
                    {
                        // A stored format supplies the name, width and alignment and overrides the
                        // header text from the file. Headers beyond the stored formats keep the
                        // text from the file.
                        if (cellfmts != null && cellfmts.Length > i)
                        {
                            list.Columns.Add(cellfmts[i].sName,
                                             cellfmts[i].iCurWidth,
                                             cellfmts[i].align);
                        }
                        else
                        {
                            ColumnHeader ch = new ColumnHeader();
                            ch.Text = sHk[i];
                            list.Columns.Add(ch);
                        }
                    }

                    // Inhaltszeilen einlesen
                    while ((sLine = sr.ReadLine()) != null)
                    {
                        string[] sWerte = sLine.Split(cTrennzeichen);
                        if (sWerte.Length == 0)
                        {
                            continue;
                        }
                        // The first value becomes the item text and the remaining values become
                        // sub-items. A row with more values than headers keeps all of them, and a
                        // shorter row just has fewer sub-items.
                        ListViewItem lvi = new ListViewItem(sWerte[0]);
                        // The raw text of each cell is recorded before any format changes its
                        // Text.
                        wert_zuord.Add(lvi.SubItems[0], sWerte[0]);
                        for (int i = 1; i < sWerte.Length; i++)
                        {
                            ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem();
                            lvsi.Text = sWerte[i];
                            wert_zuord.Add(lvsi, sWerte[i]);
                            lvi.SubItems.Add(lvsi);
                        }
                        list.Items.Add(lvi);
                    }
                }

                // Sind keine Spaltenformatierungen vorhanden, erstelle eine
                if (cellfmts == null)
                {
                    TableCell[] temp = new TableCell[list.Columns.Count];
                    for (int i = 0; i < temp.Length; i++)
                    {
                        // Each default format names the column after its header text and
                        // right-aligns it. For example, a header Menge gives the spec
                        // name=Menge\align=R.
                        temp[i] = new TableCell("name=" + list.Columns[i].Text + "\\align=R", i);
                    }
                    cellfmts = temp;
                }
                else
                {
                    // Existing formats are kept by position. With 3 formats and 5 columns, formats
                    // 0 to 2 are kept and columns 3 and 4 get new right-aligned formats; with 5
                    // formats and 3 columns, formats 3 and 4 are dropped.
                    if (cellfmts.Length != list.Columns.Count)
                    {
                        TableCell[] temp = new TableCell[list.Columns.Count];
                        int i = 0;
                        for (; i < cellfmts.Length && i < temp.Length; i++)
                        {
                            temp[i] = cellfmts[i];
                        }
                        for (; i < temp.Length; i++)
                        {
                            temp[i] = new TableCell("align=R", i);
                        }
                        cellfmts = temp;
                    }
                }

                // The attributes are reread after reading so the displayed update time is the
                // file's current LastWriteTime.
                file = new FileInfo(file.FullName); // Attribute aktualisieren
                SetLastAktualisierung(file.LastWriteTime);
                // Spaltenformatierungen übernehmen
                for (int i = 0; i < list.Columns.Count; i++)
                {
                    if (cellfmts.Length > i)
                    {
                        list.Columns[i].Text = cellfmts[i].sName;
                        list.Columns[i].TextAlign = cellfmts[i].align;
                        // Auto width sizes the column to its content but never below iWidth. A
                        // column that is not auto-width keeps the width it was added with.
                        if (cellfmts[i].bAutoWidth)
                        {
                            list.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                            if (list.Columns[i].Width < cellfmts[i].iWidth)
                            {
                                list.Columns[i].Width = cellfmts[i].iWidth;
                            }
                        }
                    }
                }

                // Repeats the column pass, then rewrites every cell through its format, starting
                // from the raw text in wert_zuord.
                OnPropertiesChanged();
            }
            catch
            {
                // Any exception during reading, column setup or formatting ends up here. The list
                // keeps whatever had been added before the failure.
                global.ShowZendaDorErrMsg("Die Datei '" + file.FullName + "' konnte nicht eingelesen werden. Möglicherweise wird von einer anderen Anwendung auf sie zugegriffen.");
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                list.ResumeLayout();
            }
            // The base refresh runs after every attempt on an existing file, including a failed
            // one.
            base.OnRefreshButtonClick(bSendRefreshMessage);
        }

        public override bool SaveXmlData(XmlDocument doc, XmlElement data)
        {
            // Nothing of this window's own data is written if the base did not save.
            if (!base.SaveXmlData(doc, data))
            {
                return false;
            }

            XmlAttribute attr = doc.CreateAttribute("path");
            // An empty value is written when no file is set, and LoadXmlData skips an empty path.
            attr.Value = (file == null ? string.Empty : file.FullName);
            data.Attributes.Append(attr);

            // Format, encoding and separator are written only once cellfmts exists, that is after
            // a refresh or after a load that included formats.
            if (cellfmts != null)
            {
                string sCellFmt = string.Empty;
                if (cellfmts.Length > 0)
                {
                    int i = 0;
                    string[] sCfmts = new string[cellfmts.Length];
                    for (; i < cellfmts.Length; ++i)
                    {
                        // Copies the current on-screen widths first so the saved format keeps any
                        // manual resizing. This indexes list.Columns by format index, so the list
                        // must have at least as many columns as cellfmts.
                        cellfmts[i].iCurWidth = list.Columns[i].Width;
                        sCfmts[i] = cellfmts[i].GetFormatInfo();
                    }
                    sCellFmt = TableCell.CreateCellFmt(sCfmts);
                }
                data.SetAttribute("zellenformat", sCellFmt);
                data.SetAttribute("encoding", encoding_id.ToString());
                data.SetAttribute("trennzeichen", cTrennzeichen.ToString());
            }
            return true;
        }

        public override zendador_wnd LoadXmlData(XmlDocument doc, XmlNode data, IZendadorProxy zendadorProxy)
        {
            base.LoadXmlData(doc, data, zendadorProxy);
            // Attributes are handled in document order, and names not listed here are ignored.
            foreach (XmlAttribute attr in data.Attributes)
            {
                if (attr.Name.CompareTo("path") == 0)
                {
                    if (attr.Value.Length > 0)
                    {
                        file = new FileInfo(attr.Value);
                    }
                }
                else if (attr.Name.CompareTo("zellenformat") == 0)
                {
                    // Rebuilds cellfmts from the saved spec and makes the columns match it:
                    // existing columns are updated, missing ones are added and surplus ones are
                    // removed from the end. For example, 4 saved formats and 6 columns leave 4
                    // columns.
                    string[] sCf = TableCell.SplitCellFmt(attr.Value);
                    cellfmts = new TableCell[sCf.Length];
                    int i = 0;
                    for (; i < sCf.Length; ++i)
                    {
                        cellfmts[i] = new TableCell(sCf[i], i);
                        if (list.Columns.Count > i)
                        {
                            list.Columns[i].Text = cellfmts[i].sName;
                            list.Columns[i].TextAlign = cellfmts[i].align;
                            list.Columns[i].Width = cellfmts[i].iCurWidth;
                        }
                        else
                        {
                            list.Columns.Add(
                                        cellfmts[i].sName,
                                        cellfmts[i].iCurWidth,
                                        cellfmts[i].align);
                        }
                    }
                    while (list.Columns.Count > i)
                    {
                        list.Columns.RemoveAt(i);
                    }
                }
                else if (attr.Name.CompareTo("encoding") == 0)
                {
                    // int.Parse throws on text that is not a number.
                    encoding_id = int.Parse(attr.Value);
                }
                else if (attr.Name == "trennzeichen")
                {
                    // Only the first character is used, so an empty value throws.
                    cTrennzeichen = attr.Value[0];
                }
            }

            return this;
        }
        public override void DoLinking(ArrayList linking)
        {
            base.DoLinking(linking);
            // Reads the file after the base linking, passing true through to the base refresh.
            // This is how a loaded window gets its data.
            OnRefreshButtonClick(true);
        }

        private void ExternTable_SizeChanged(object sender, EventArgs e)
        {

        }

        public void RefreshLVIText(ListViewItem.ListViewSubItem lvi, TableCell cell)
        {
            // Formats from the raw value stored for this cell rather than its current Text, so
            // repeated calls never reformat already formatted text. A cell with no entry is
            // formatted from its current Text.
            lvi.Text = cell.GetFormattedCellData(GetZuordValue(lvi, lvi.Text));
        }

        public override void OnPropertiesChanged()
        {
            // Column pass: the name and alignment always come from the format; width is auto with
            // iWidth as a minimum, or else the stored iCurWidth. Columns without a format are left
            // unchanged.
            for (int i = 0; i < list.Columns.Count; i++)
            {
                if (cellfmts != null && cellfmts.Length > i)
                {
                    list.Columns[i].Text = cellfmts[i].sName;
                    list.Columns[i].TextAlign = cellfmts[i].align;
                    if (cellfmts[i].bAutoWidth)
                    {
                        list.Columns[i].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                        if (list.Columns[i].Width < cellfmts[i].iWidth)
                        {
                            list.Columns[i].Width = cellfmts[i].iWidth;
                        }
                    }
                    else
                    {
                        list.Columns[i].Width = cellfmts[i].iCurWidth;
                    }
                }
            }
            for (int i = 0; i < list.Items.Count; i++)
            {
                ListViewItem lvi = list.Items[i];
                for (int j = 0; j < lvi.SubItems.Count; j++)
                {
                    // Only cells whose column has a format are rewritten.
                    if (cellfmts != null && j < cellfmts.Length)
                    {
                        RefreshLVIText(lvi.SubItems[j], cellfmts[j]);
                    }
                }
            }
        }

        private void list_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (cellfmts != null)
            {
                // Keeps iCurWidth in step with manual resizing, so a non-auto column keeps that
                // width on the next OnPropertiesChanged and in the saved format.
                for (int i = 0; i < cellfmts.Length && i < list.Columns.Count; i++)
                {
                    cellfmts[i].iCurWidth = list.Columns[i].Width;
                }
            }
        }

        private string GetZuordValue(object key, string sDefault)
        {
            if (wert_zuord.ContainsKey(key))
            {
                return wert_zuord[key];
            }
            return sDefault;
        }

        public override Bitmap ToBitmap(Size sz)
        {
            return null;
        }

        /// <summary>
        /// Print position kept between DrawIt calls: the next row to draw and the number of pages
        /// already drawn. Both return to 0 after the last page.
        /// </summary>
        private int iRowPosition = 0;
        private int iPageNr = 0;
        /// <summary>
        /// Draws as many rows as fit into rec, and draws the header only on the first page. It
        /// shrinks rec by what it used and sets bHasMorePages while rows remain.
        /// </summary>
        public override void DrawIt(ref Rectangle rec, Graphics g, ref bool bHasMorePages)
        {
            // The base drawing and the column header row appear only on the first page.
            if (iPageNr == 0)
            {
                base.DrawIt(ref rec, g, ref bHasMorePages);
            }

            float totalWidth = 0;
            float[] iWidth = new float[list.Columns.Count];
            for (int i = 0; i < list.Columns.Count; i++)
            {
                // Each on-screen width is collected here and its running total kept, so the widths
                // can be scaled below.
                totalWidth += (iWidth[i] = list.Columns[i].Width);
            }
            for (int i = 0; i < iWidth.Length; i++)
            {
                // Scales the columns to fill the page width in the ratio of their on-screen
                // widths. For example, widths 100 and 300 on an 800-wide rec become 200 and 600.
                iWidth[i] = (rec.Width * (iWidth[i] / totalWidth));
            }
            Font f, fBold;
            f = global.RealFont(list.Font);
            fBold = global.RealFont(new Font(f, FontStyle.Bold));

            int Xpos = 0;

            if (iPageNr == 0)
            {
                // Bold font height plus 2 pixels of padding above and 2 below.
                int iColHeadHeight = fBold.Height + 4;
                // Spaltenüberschriften
                for (int i = 0; i < list.Columns.Count; i++)
                {
                    Rectangle r = new Rectangle(rec.Left + Xpos, rec.Top, (int)iWidth[i], iColHeadHeight);
                    Xpos += (int)iWidth[i];
                    g.FillRectangle(Brushes.LightGray, r);
                    g.DrawRectangle(Pens.Black, r);
                    string sText = list.Columns[i].Text;
                    string sTextReduziert = sText;
                    SizeF size = g.MeasureString(sTextReduziert, fBold);
                    Rectangle recIn = new Rectangle(r.Left + 2, r.Top + 2, r.Width - 4, r.Height - 4);
                    bool bWasReduced = false;
                    // Removes one character at a time and measures with "..." appended until the
                    // text fits or is empty. size then holds the width of the shortened text plus
                    // the ellipsis, which right and center alignment use.
                    while (sTextReduziert.Length > 0 && size.Width > recIn.Width)
                    {
                        sTextReduziert = sTextReduziert.Remove(sTextReduziert.Length - 1);
                        size = g.MeasureString(sTextReduziert + "...", fBold);
                        bWasReduced = true;
                    }
                    if (bWasReduced)
                    {
                        sTextReduziert += "...";
                    }
                    if (list.Columns[i].TextAlign == HorizontalAlignment.Left)
                    {
                        g.DrawString(sTextReduziert, fBold, Brushes.Black, recIn.Location);
                    }
                    else if (list.Columns[i].TextAlign == HorizontalAlignment.Right)
                    {
                        g.DrawString(sTextReduziert, fBold, Brushes.Black, new PointF(recIn.Right - size.Width, recIn.Top));
                    }
                    else // Center
                    {
                        g.DrawString(sTextReduziert, fBold, Brushes.Black, new PointF(recIn.Left + (recIn.Width - size.Width) / 2, recIn.Top));
                    }
                }
                // rec is passed by reference, so the caller and the row loop see only the area
                // below the header.
                rec.Y += iColHeadHeight;
                rec.Height -= iColHeadHeight;
                Xpos = 0;
            }

            // A row is drawn only while more than one row height (font height + 4) remains in rec.
            while (iRowPosition < list.Items.Count && rec.Height > f.Height + 4)
            {
                int iRowHeight = f.Height + 4;
                for (int i = 0; i < list.Columns.Count; i++)
                {
                    Rectangle r = new Rectangle(rec.Left + Xpos, rec.Top, (int)iWidth[i], iRowHeight);
                    Xpos += (int)iWidth[i];
                    g.DrawRectangle(Pens.Black, r);

                    // Cells past the end of a short row are drawn empty.
                    string sText = i < list.Items[iRowPosition].SubItems.Count ? list.Items[iRowPosition].SubItems[i].Text : string.Empty;
                    string sTextReduziert = sText;
                    SizeF size = g.MeasureString(sTextReduziert, f);
                    Rectangle recIn = new Rectangle(r.Left + 2, r.Top + 2, r.Width - 4, r.Height - 4);
                    bool bWasReduced = false;
                    while (sTextReduziert.Length > 0 && size.Width > recIn.Width)
                    {
                        sTextReduziert = sTextReduziert.Remove(sTextReduziert.Length - 1);
                        size = g.MeasureString(sTextReduziert + "...", f);
                        bWasReduced = true;
                    }
                    if (bWasReduced)
                    {
                        sTextReduziert += "...";
                    }
                    if (list.Columns[i].TextAlign == HorizontalAlignment.Left)
                    {
                        g.DrawString(sTextReduziert, f, Brushes.Black, recIn.Location);
                    }
                    else if (list.Columns[i].TextAlign == HorizontalAlignment.Right)
                    {
                        g.DrawString(sTextReduziert, f, Brushes.Black, new PointF(recIn.Right - size.Width, recIn.Top));
                    }
                    else // Center
                    {
                        g.DrawString(sTextReduziert, f, Brushes.Black, new PointF(recIn.Left + (recIn.Width - size.Width) / 2, recIn.Top));
                    }
                }
                rec.Y += iRowHeight;
                rec.Height -= iRowHeight;
                Xpos = 0;
                iRowPosition++;
            }
            // bHasMorePages tells the caller to call again. After the last page both fields reset,
            // so the next print starts at row 0 with the header.
            if (!(bHasMorePages = iRowPosition < list.Items.Count))
            {
                iRowPosition = 0;
                iPageNr = 0;
            }
            else
            {
                ++iPageNr;
            }
        }

        #region Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its columns, items and sub-items are rebuilt by the refresh and load code above.
        /// </summary>
        public System.Windows.Forms.ListView list;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.list = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // list
            // 
            this.list.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.list.FullRowSelect = true;
            this.list.GridLines = true;
            this.list.Location = new System.Drawing.Point(3, 36);
            this.list.MultiSelect = false;
            this.list.Name = "list";
            this.list.Size = new System.Drawing.Size(362, 283);
            this.list.TabIndex = 2;
            this.list.UseCompatibleStateImageBehavior = false;
            this.list.View = System.Windows.Forms.View.Details;
            this.list.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.list_ColumnWidthChanged);
            // 
            // ExternTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.list);
            this.Name = "ExternTable";
            this.SizeChanged += new System.EventHandler(this.ExternTable_SizeChanged);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.list, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

/*
 * Reads and writes the per-cell format strings of a table and supplies the property panel that
 * edits a table's settings. TableCell turns a backslash-separated list of name=value tags into its
 * fields through SplitTags and SetFormatByTags, and GetFormatInfo writes the fields back through
 * CreateTags with the same escaping. SplitCellFmt and CreateCellFmt do the same for a list of
 * braced cell formats. GetFormattedCellData applies a cell's rounding and number format to its
 * text. Table_Prop keeps copies of the table's cell formats from OnInit, puts them back if the
 * format editor is cancelled, and in OnOK writes the input boxes' values to the table's refresh
 * info.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zendador
{
    /// <summary>
    /// Splits a chart format string into parallel X and Y settings, one pair per entry.
    /// </summary>
    public class DiagrammFmt
    {
        /// <summary>
        /// Same length as fmtsY, and index i of both comes from the same entry.
        /// </summary>
        public DFMT[] fmtsX;
        public DFMT[] fmtsY;

        public DiagrammFmt(string fmt)
        {
            // Each entry holds an X part and a Y part. In each part, char 0 'V' means vertical,
            // char 1 'T' means text, and the rest is the number, so "VT3" gives vertical, text, 3.
            // A part shorter than two chars, a missing Y part or a non-numeric tail throws, and
            // nothing here catches it; an empty string gives no entries.
            string[] fmts = fmt.Split(Const.semi_split, StringSplitOptions.RemoveEmptyEntries);

            int i;
            fmtsX = new DFMT[fmts.Length];
            fmtsY = new DFMT[fmts.Length];
            for (i = 0; i < fmts.Length; i++)
            {
                // axis[0] is the X part and axis[1] the Y part; any further pieces are ignored.
                string[] axis = fmts[i].Split(Const.hyphen_split);
                char[] fmtX = axis[0].ToCharArray();
                char[] fmtY = axis[1].ToCharArray();

                fmtsX[i] = new DFMT();
                fmtsY[i] = new DFMT();
                // Only an exact 'V' or 'T' sets a flag; any other char at those positions reads as
                // false.
                fmtsX[i].vertikal = (fmtX[0] == 'V');
                fmtsY[i].vertikal = (fmtY[0] == 'V');
                fmtsX[i].istext = (fmtX[1] == 'T');
                fmtsY[i].istext = (fmtY[1] == 'T');
                fmtsX[i].nr = Int32.Parse(axis[0].Substring(2));
                fmtsY[i].nr = Int32.Parse(axis[1].Substring(2));
            }
        }
    }

    /// <summary>
    /// Holds the name, width, alignment, rounding and number format of one table cell, and converts
    /// them to and from a tag string.
    /// </summary>
    public class TableCell
    {
        private const string tagName = "name";
        private const string tagWidth = "width";
        private const string tagCurWidth = "curwidth";
        private const string tagAlign = "align";
        private const string tagRound = "round";
        private const string tagFormat = "format";
        private const string tagShowInDiagramm = "showindiagramm";

        private const string sZelleDef = "Zelle ";

        private const string sText = "TEXT";

        private const string sA = "A";  // automatische Breite
        private const string sL = "L";
        private const string sR = "R";
        private const string sC = "C";

        private const string sEQ = "=";

        public string sName;
        public int iWidth = 100;
        /// <summary>
        /// A negative value means unset; SetFormatByTags replaces it with iWidth.
        /// </summary>
        public int iCurWidth = -1;
        public bool bAutoWidth;
        public HorizontalAlignment align = HorizontalAlignment.Center;
        public bool bIsText = true;
        public bool bShowTextInDiagramm = true;
        public bool bRound = false;
        public int iRound;       // Bsp. 1 = 1 NK, 2 = 2 NK,..., -1 = Rundung auf 10, -2 = auf 100, ...
        public string sFormat = "###,###,##0.00";

        /// <summary>
        /// Pieces that start with '{' open a new entry without that brace; any other piece is
        /// appended to the entry before it after a '}', and the last piece is always dropped.
        /// Example: pieces '{a', 'b', '{c', '' give 'a}b' and 'c'. If the first piece lacks '{', j
        /// becomes -1, the exception is caught and null is returned.
        /// </summary>
        public static string[] SplitCellFmt(string cellfmt)
        {
            try
            {
                string[] fmts = cellfmt.Split(Const.curlybrace_split);
                if (fmts.Length == 0)
                {
                    return null;
                }
                int i;
                int j = 0;
                for (i = 0; i < fmts.Length - 1; i++)
                {
                    if (fmts[i].StartsWith("{"))
                    {
                        fmts[j] = fmts[i].Substring(1);
                    }
                    else
                    {
                        j--;
                        fmts[j] = fmts[j] + "}" + fmts[i];
                    }
                    j++;
                }
                string[] fm = new string[j];
                for (i = 0; i < fm.Length; i++)
                {
                    fm[i] = fmts[i];
                }
                return fm;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Wraps each entry in braces and concatenates them, so ["a","b"] gives "{a}{b}". An empty
        /// array throws, because str[0] is read after the loop.
        /// </summary>
        public static string CreateCellFmt(string[] str)
        {
            int i;
            string res = "{";

            for (i = 0; i < str.Length - 1; i++)
            {
                res = res + str[i] + "}{";
            }
            res = res + str[i] + "}";
            return res;
        }

        public static string[] SplitTags(string tags)
        {
            // An empty piece stands for a doubled backslash: it joins the piece before and the
            // one after with one backslash. Without empty pieces, the split array is returned
            // unchanged.
            string[] strs = tags.Split(Const.backslash_split);
            int i;
            int j = 0;
            for (i = 0; i < strs.Length; i++)
            {
                if (strs[i].Length == 0 && i < strs.Length - 1)
                {
                    // Example: the tag text a\\b splits into "a", "", "b"; the empty piece merges
                    // them into one piece a\b, and j ends at 1 while i ends at 3. A trailing empty
                    // piece is kept as its own piece.
                    strs[--j] += "\\" + strs[++i];
                }
                else
                {
                    strs[j] = strs[i];
                }
                j++;
            }
            // A difference between j and i means pieces were merged, so the result is trimmed to
            // the first j.
            if (j != i)
            {
                string[] s = new string[j];
                for (i = 0; i < s.Length; i++)
                {
                    s[i] = strs[i];
                }
                return s;
            }
            return strs;

        }

        /// <summary>
        /// Inverse of SplitTags: each backslash inside a tag is doubled and the tags are joined
        /// with one backslash, so ["a\b", "c"] gives a\\b\c. An empty array throws in the final
        /// Substring, since its length would be -1.
        /// </summary>
        public static string CreateTags(string[] tags)
        {
            int i;
            int j;
            string res = string.Empty;
            for (i = 0; i < tags.Length; i++)
            {
                char[] ch = tags[i].ToCharArray();
                for (j = 0; j < ch.Length; j++)
                {
                    res += ch[j].ToString();
                    if (ch[j] == '\\')
                    {
                        res += ch[j].ToString();
                    }
                }
                res += "\\";
            }
            // Drops the separator added after the last tag.
            return res.Substring(0, res.Length - 1);
        }

        /// <summary>
        /// Every field is a value type, an enum or an immutable string, so the copy shares no
        /// mutable state with the source; Table_Prop depends on this for its backups.
        /// </summary>
        public TableCell(TableCell copy)
        {
            sName = copy.sName;
            bIsText = copy.bIsText;
            bRound = copy.bRound;
            iRound = copy.iRound;
            sFormat = copy.sFormat;
            align = copy.align;
            iWidth = copy.iWidth;
            iCurWidth = copy.iCurWidth;
            bAutoWidth = copy.bAutoWidth;
            bShowTextInDiagramm = copy.bShowTextInDiagramm;
        }

        public TableCell(string sFormatInfo, int iNr)
        {
            // The default name counts from 1, so iNr 0 gives "Zelle 1"; a name tag in sFormatInfo
            // overrides it.
            sName = sZelleDef + (iNr + 1).ToString();
            SetFormatByTags(sFormatInfo, iNr);
        }

        /// <summary>
        /// Tags are applied in order, so a repeated tag keeps its last value; unknown tag names are
        /// ignored, and fields no tag mentions keep their current values. A known tag without '='
        /// throws when s[1] is read, as do non-numeric values for numeric tags.
        /// </summary>
        public void SetFormatByTags(string sFormatInfo, int iNr)
        {
            string[] tags = SplitTags(sFormatInfo);

            foreach (string tag in tags)
            {
                string[] s = tag.Split(Const.equal_split);

                // Rejoins the extra pieces so a value may itself contain '=': "format=a=b" yields
                // the value "a=b".
                if (s.Length > 2)
                {
                    for (int j = 2; j < s.Length; j++)
                    {
                        s[1] += sEQ + s[j];
                    }
                }
                if (s[0].CompareTo(tagName) == 0)
                {
                    sName = s[1];
                }
                else if (s[0].CompareTo(tagWidth) == 0)
                {
                    // "A120" sets automatic width with 120 as the width; this branch only ever
                    // sets bAutoWidth to true, never back to false.
                    if (s[1].StartsWith(sA))
                    {
                        bAutoWidth = true;
                        iWidth = Int32.Parse(s[1].Substring(1));
                    }
                    else
                    {
                        iWidth = Int32.Parse(s[1]);
                    }
                }
                else if (s[0].CompareTo(tagAlign) == 0)
                {
                    if (s[1].StartsWith(sL))
                    {
                        align = HorizontalAlignment.Left;
                    }
                    else if (s[1].StartsWith(sR))
                    {
                        align = HorizontalAlignment.Right;
                    }
                    else
                    {
                        align = HorizontalAlignment.Center;
                    }
                }
                else if (s[0].CompareTo(tagRound) == 0)
                {
                    // The presence of a round tag alone turns rounding on, which is why
                    // GetFormatInfo writes this tag only when bRound is set.
                    bRound = true;
                    iRound = Int32.Parse(s[1]);
                }
                else if (s[0].CompareTo(tagFormat) == 0)
                {
                    // The value TEXT marks the cell as text and keeps the previous sFormat; any
                    // other value turns text off and becomes the number format.
                    if ((bIsText = (s[1].CompareTo(sText) == 0)) == false)
                    {
                        sFormat = s[1];
                    }
                }
                else if (s[0].CompareTo(tagCurWidth) == 0)
                {
                    iCurWidth = Int32.Parse(s[1]);
                }
                else if (s[0].CompareTo(tagShowInDiagramm) == 0)
                {
                    bShowTextInDiagramm = Int32.Parse(s[1]) != 0;
                }
            }
            // Runs after the loop, so the curwidth and width tags may come in any order.
            if (iCurWidth < 0)
            {
                iCurWidth = iWidth;
            }
        }

        /// <summary>
        /// Text cells, empty strings and strings that decimal.TryParse rejects come back unchanged;
        /// parsing and the final ToString both use the current culture.
        /// </summary>
        public string GetFormattedCellData(string data)
        {
            if (bIsText || (data.Length <= 0))
            {
                return data;
            }
            if (decimal.TryParse(data, out decimal val) == false)
            {
                return data;
            }

            if (bRound)
            {
                // A negative iRound rounds to a power of ten: -2 gives fak 100, and 1234.5 / 100 =
                // 12.345 rounds to 12, giving 1200. Math.Round on a decimal rounds halves to even,
                // so 1250 gives 12.5, then 12, then 1200. Values below -8 all use 10^9.
                if (iRound < 0)
                {
                    int rund = -iRound;
                    decimal fak;

                    switch (rund)
                    {
                        case 1:
                            fak = 10.0m;
                            break;
                        case 2:
                            fak = 100.0m;
                            break;
                        case 3:
                            fak = 1000.0m;
                            break;
                        case 4:
                            fak = 10000.0m;
                            break;
                        case 5:
                            fak = 100000.0m;
                            break;
                        case 6:
                            fak = 1000000.0m;
                            break;
                        case 7:
                            fak = 10000000.0m;
                            break;
                        case 8:
                            fak = 100000000.0m;
                            break;
                        default:
                            fak = 1000000000.0m;
                            break;
                    }
                    val = Math.Round(val / fak) * fak;
                }
                else
                {
                    // A positive iRound is the number of decimal places; Math.Round throws for a
                    // negative count or one above 28.
                    val = Math.Round(val, iRound);
                }
            }

            // With the default "###,###,##0.00" and an en-US culture, 1234.5 becomes "1,234.50".
            return val.ToString(sFormat);
        }

        /// <summary>
        /// Produces a string that SetFormatByTags reads back to the same field values; Center is
        /// written as C, which the reader reaches through its final else.
        /// </summary>
        public string GetFormatInfo()
        {
            if (bRound)
            {
                return CreateTags(
                    new string[]{   tagName + sEQ + sName,
                                    tagFormat + sEQ + (bIsText ? sText : sFormat),
                                    tagRound + sEQ + iRound.ToString(),
                                    tagAlign + sEQ + (align==HorizontalAlignment.Left?sL:(align==HorizontalAlignment.Right?sR:sC)),
                                    tagWidth + sEQ + (bAutoWidth?sA:string.Empty) + iWidth.ToString(),
                                    tagCurWidth + sEQ +  iCurWidth.ToString(),
                                    tagShowInDiagramm + sEQ +  (bShowTextInDiagramm?1:0).ToString()
                    }
                    );
            }
            return CreateTags(
                    new string[]{   tagName + sEQ + sName,
                                    tagFormat + sEQ + (bIsText ? sText : sFormat),
                                    tagAlign + sEQ + (align == HorizontalAlignment.Left ? sL : (align == HorizontalAlignment.Right ? sR : sC)),
                                    tagWidth + sEQ + (bAutoWidth ? sA : string.Empty) + iWidth.ToString(),
                                    tagCurWidth + sEQ +  iCurWidth.ToString(),
                                    tagShowInDiagramm + sEQ +  (bShowTextInDiagramm?1:0).ToString()
                    }
                    );
        }
    }

    /// <summary>
    /// Passes "10" as the refresh info of a table of the TOP10TABLE kind.
    /// </summary>
    public class Top10Table : Table
    {
        public Top10Table()
            : base(ZENDADOR_CTRLS.TOP10TABLE, new REFRESH_TABLE_INFO("10"))
        {
        }
    }

    /// <summary>
    /// Holds a header row plus data rows kept in the order AddRow receives them.
    /// </summary>
    public class TableInfo
    {
        public Row header = new Row();
        public List<Row> rows = new List<Row>();

        public void AddRow(Row row)
        {
            rows.Add(row);
        }

        public void AddRow(string header, string val1, string val2)
        {
            var row = new Row(header, val1, val2);
            AddRow(row);
        }
    }

    /// <summary>
    /// Three strings for one row; the parameterless constructor leaves all three null.
    /// </summary>
    public class Row
    {
        public string header;
        public string val1;
        public string val2;

        public Row()
        {
        }

        public Row(string header, string val1, string val2)
        {
            this.header = header;
            this.val1 = val1;
            this.val2 = val2;
        }
    }

    /// <summary>
    /// Property panel for a table window: a button that opens the cell format editor and,
    /// optionally, input boxes for the table's refresh info.
    /// </summary>
    public class Table_Prop : WndPropCtrl
    {
        /// <summary>
        /// Stays null unless SetInputBoxes got a non-empty definition; OnInit and OnOK both skip it
        /// when null.
        /// </summary>
        private CtrlListElements input;

        private Table table;
        /// <summary>
        /// Copies taken in OnInit, restored when the format editor is cancelled.
        /// </summary>
        private TableCell[] cell_backup;
        private IContainer components = null;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Button btnTableFmt;

        /// <summary>
        /// Shrinks the panel to show only the format button until SetInputBoxes grows it.
        /// </summary>
        public Table_Prop()
        {
            InitializeComponent();
            groupBox2.Size = new Size(279, 50);
            groupBox1.Size = new Size(279, 24);
            this.Size = new Size(279, 55);
        }

        /// <summary>
        /// Must be called before OnInit for the boxes to receive the table's current values,
        /// because OnInit fills input only when it already exists.
        /// </summary>
        public void SetInputBoxes(string definition)
        {
            if (definition.Length > 0)
            {
                input = new CtrlListElements(definition, groupBox1.Width - 10);
                input.TabStop = true;
                groupBox1.Size = new Size(input.Width + 10, input.Height + 20);
                input.Location = new Point(5, 15);
                input.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
                groupBox1.Controls.Add(input);
                groupBox1.Visible = true;
                // Grows the panel down to the bottom of the now visible settings box.
                this.Size = new Size(279, groupBox1.Location.Y + groupBox1.Height);
            }
        }

        public override bool OnInit(WndPropDlg dlg, zendador_wnd wnd)
        {
            base.OnInit(dlg, wnd);
            table = wnd as Table;
            // Copies through the copy constructor, so edits made to the table's cells later do not
            // reach the backups.
            cell_backup = new TableCell[table.cellfmts.Length];
            for (int i = 0; i < cell_backup.Length; i++)
            {
                cell_backup[i] = new TableCell(table.cellfmts[i]);
            }
            // With no cell formats there is nothing to edit, so the button is disabled.
            btnTableFmt.Enabled = table.cellfmts.Length > 0;

            if (input != null)
            {
                input.SetValues(((wnd as Table).fti as REFRESH_TABLE_INFO).fibu_info);
            }
            return true;
        }

        public override bool OnOK(zendador_wnd wnd)
        {
            if (input != null)
            {
                string vals = input.GetValues();
                // A null from GetValues makes OnOK return false and leaves fibu_info unchanged.
                if (vals == null)
                {
                    return false;
                }
                ((wnd as Table).fti as REFRESH_TABLE_INFO).fibu_info = vals;
            }
            return true;
        }

        private void btnTableFmt_Click(object sender, EventArgs e)
        {
            // Hides the property dialog while the modal editor is open and shows it again
            // afterwards.
            propDlg.Visible = false;
            // The editor receives the live format array, so on cancel copies of the copies from
            // OnInit are put back, which a later edit leaves untouched, and the table is told of
            // the change.
            EditTableFmtDialog dlg = new EditTableFmtDialog(table, table.cellfmts);
            dlg.ShowDialog(this.Parent);
            if (dlg.bOk == false)
            {
                table.cellfmts = Array.ConvertAll(cell_backup, cell => new TableCell(cell));
                table.OnPropertiesChanged();
            }
            propDlg.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null here, so only the base class disposes anything.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; groupBox1 starts hidden and the sizes set here are replaced by the
        /// constructor and SetInputBoxes.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.btnTableFmt = new Button();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Location = new System.Drawing.Point(0, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(273, 126);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Einstellungen";
            this.groupBox1.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.btnTableFmt);
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(273, 50);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tabellenformat";
            // 
            // btnTableFmt
            // 
            this.btnTableFmt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.btnTableFmt.Location = new System.Drawing.Point(8, 16);
            this.btnTableFmt.Name = "btnTableFmt";
            this.btnTableFmt.Size = new System.Drawing.Size(258, 25);
            this.btnTableFmt.TabIndex = 0;
            this.btnTableFmt.Text = "Tabellenformat editieren...";
            this.btnTableFmt.UseVisualStyleBackColor = true;
            this.btnTableFmt.Click += new System.EventHandler(this.btnTableFmt_Click);
            // 
            // Table_Prop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "Table_Prop";
            this.Size = new System.Drawing.Size(279, 186);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}

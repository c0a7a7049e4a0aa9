/*
 * Draws a custom tab strip for the pages in ZendaDorDlg.pages, handles the mouse and keyboard for
 * it, and lets the user add, delete, rename and select pages. RefreshColors pre-renders three tab
 * bitmaps (normal, hover, selected), and tabs_Paint composes them into an off-screen buffer each
 * paint. Tabs that would reach the overflow button are moved into a drop-down menu instead of
 * being drawn. The mouse handlers turn an x position into a page index using a 10-pixel offset
 * that matches the tab overlap. Every selection change ends in SetSelection(zendador_page), which
 * shows one page, checks its menu button and sends TAB_CHANGED. The constructor must run first,
 * then PostInitialize, which supplies the external buttons and builds the bitmaps.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace zendador
{
    /// <summary>
    /// Owns two child controls of its own, the rename box and the overflow button. The add, delete
    /// and rotation buttons belong to the parent and are handed in by PostInitialize.
    /// </summary>
    public class tabs : UserControl
    {
        /// <summary>
        /// Index into ZendaDorDlg.pages of the selected tab. It starts at 0 and is only changed by
        /// SetSelection(zendador_page).
        /// </summary>
        int iSelection;
        /// <summary>
        /// Mouse x minus the overlap (iIcoWidth - iTabWidth), so dividing it by iTabWidth yields
        /// the hovered tab index.
        /// </summary>
        int iMousePosX;
        /// <summary>
        /// Horizontal step between tab origins; tab i starts at i * iTabWidth. The 150 is replaced
        /// in the constructor by the configured width.
        /// </summary>
        int iTabWidth = 150;
        /// <summary>
        /// Width of each tab bitmap. The constructor and SetTabWidth keep it at iTabWidth + 10, so
        /// neighbouring tabs overlap by 10 pixels where the slanted left edge sits.
        /// </summary>
        int iIcoWidth = 160;
        /// <summary>
        /// Prefix for names generated by btnAddPage_Click; a running number is appended to it.
        /// </summary>
        const string sNameBase = "Neue Seite ";
        /// <summary>
        /// Page index whose name txtEditName is editing; set by ShowTxtAtTab and read back when the
        /// box loses focus.
        /// </summary>
        int iCurEdit;

        Pen blackPen = new Pen(Color.Black);

        /// <summary>
        /// Black at alpha 100, drawn over the lowest title line to shade it darker than the line
        /// above.
        /// </summary>
        Pen verdunkeln = new Pen(Color.FromArgb(100, Color.Black));

        /// <summary>
        /// Unselected tab image. This placeholder size is replaced by RefreshColors with an
        /// iIcoWidth x 20 bitmap.
        /// </summary>
        Bitmap ico = new Bitmap(110, 20, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        /// <summary>
        /// Tab image used while the mouse is over an unselected tab.
        /// </summary>
        Bitmap icoAct = new Bitmap(110, 20, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        /// <summary>
        /// Selected-tab image; its outline sits two pixels higher than the other two images.
        /// </summary>
        Bitmap icoUse = new Bitmap(110, 20, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

        /// <summary>
        /// Current state of the rotation toggle; each click of btnShowRotation flips it and passes
        /// the new value on.
        /// </summary>
        bool bShowRotation = false;

        System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows the full page name above the hovered tab, since drawn names may be cut short with
        /// "...".
        /// </summary>
        ToolTip tooltip = new ToolTip();
        /// <summary>
        /// These three buttons are null until PostInitialize assigns them, so focus moves to
        /// btnAddPage depend on it having run.
        /// </summary>
        private XPButton btnAddPage;
        private XPButton btnDelPage;
        private Button btnShowMore;
        private XPButton btnShowRotation;
        public Controls.EFTextBox txtEditName;

        /// <summary>
        /// Last mouse position in shifted coordinates. int.MaxValue means "no hover": with a width
        /// of 150, int.MaxValue / 150 = 14316557, an index no page list reaches, so no tab is drawn
        /// as hovered.
        /// </summary>
        Point mPos = new Point(int.MaxValue, int.MaxValue);
        /// <summary>
        /// NoWrap with LineLimit keeps a tab name on a single line inside its rectangle.
        /// </summary>
        StringFormat stringOutFmt = new StringFormat(
            StringFormatFlags.NoWrap |
            StringFormatFlags.LineLimit);

        /// <summary>
        /// Cleared and refilled on each paint with the toolStripButtons of pages that did not fit,
        /// and shown by btnShowMore_Click.
        /// </summary>
        ContextMenuStrip curStrip = new ContextMenuStrip();

        /// <summary>
        /// Reads the configured tab width and derives the bitmap width from it. The bitmaps
        /// themselves are built later, by PostInitialize.
        /// </summary>
        public tabs()
        {
            InitializeComponent();
            // Hides the tooltip when the control goes away; any exception from that is ignored.
            Disposed += new EventHandler(OnDisposed);

            iTabWidth = global.grundeinstellungen.GetTabWidth();
            iIcoWidth = iTabWidth + 10;
        }

        void OnDisposed(object sender, EventArgs args)
        {
            try { tooltip.Hide(this); }
            catch { }
        }

        /// <summary>
        /// Attaches the buttons supplied by the parent and hooks their clicks. It then places the
        /// strip at the parent's top-left and gives it a height of 21, ending 2 pixels left of the
        /// add button. RefreshColors then builds the tab bitmaps, and the rename box is registered
        /// with the title color manager so it follows color changes.
        /// </summary>
        public void PostInitialize(XPButton btnAddPage, XPButton btnDelPage, XPButton btnShowRotation)
        {
            this.btnAddPage = btnAddPage;
            this.btnDelPage = btnDelPage;
            this.btnShowRotation = btnShowRotation;

            btnAddPage.Click += new EventHandler(btnAddPage_Click);
            btnDelPage.Click += new EventHandler(btnDelPage_Click);
            btnShowRotation.Click += new EventHandler(btnShowRotation_Click);

            this.Anchor = (((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));

            this.Location = new Point(0, 0);
            this.Size = new Size(btnAddPage.Location.X - 2, 21);

            RefreshColors();
            txtEditName.Width = iIcoWidth;
            global.backcolor_mgr.Add(COLOR_ID.TITLE, txtEditName);
        }

        /// <summary>
        /// Changes the tab width while keeping the +10 overlap rule, then rebuilds the bitmaps at
        /// the new size. RefreshColors ends with Refresh, so the strip repaints at once.
        /// </summary>
        public void SetTabWidth(int iTabWidth)
        {
            this.iTabWidth = iTabWidth;
            this.iIcoWidth = iTabWidth + 10;
            RefreshColors();
        }

        /// <summary>
        /// tabs_Paint copies Parent.BackColor into its buffer, so a parent color change must
        /// trigger a new paint.
        /// </summary>
        protected override void OnParentBackColorChanged(EventArgs e)
        {
            base.OnParentBackColorChanged(e);

            //because the transparency background isn't redrawn automaticly
            this.Refresh();
        }

        /// <summary>
        /// Draws everything into bTemp and copies it to the screen in one DrawImage. The order of
        /// layers is: parent background, unselected tabs, title lines, the slanted page area on the
        /// right, then the selected tab on top.
        /// </summary>
        private void tabs_Paint(object sender, PaintEventArgs eArgs)
        {
            if ((this.Width <= 0) || (this.Height <= 0))
                return;

            // A zero or negative size would make this Bitmap constructor throw, which is why the
            // size check above returns first.
            Bitmap bTemp = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bTemp);

            Pen pen = new Pen(global.GetColor(COLOR_ID.TITLE_LINE));
            Pen penText = new Pen(global.GetColor(COLOR_ID.TAB_BUTTON_TEXT));

            //transparency background
            if (this.Parent != null)
                g.FillRectangle(new Pen(this.Parent.BackColor).Brush, new Rectangle(new Point(), bTemp.Size));

            // Index of the hovered tab; it stays huge while mPos holds the int.MaxValue sentinel.
            int gMousePosX = mPos.X / iTabWidth;

            // gIndex moves down in step with i, so it always equals the index being drawn.
            int gIndex = ZendaDorDlg.pages.Count - 1;
            curStrip.Items.Clear();

            bool bToolStrip = false;

            // Runs from the last page to the first, so a lower-numbered tab is drawn over the
            // 10-pixel slanted edge of the tab to its right.
            for (int i = ZendaDorDlg.pages.Count - 1; i >= 0; i--)
            {
                // Right edge of tab i. Example with width 150, bitmap width 160 and the overflow
                // button at x = 488: i = 2 gives 460, which fits; i = 3 gives 610, which goes to
                // the menu. So three tabs are drawn.
                int gPos = (i * iTabWidth) + iIcoWidth;

                if (gPos < btnShowMore.Location.X)
                {
                    // The selected tab also gets its plain image here; it is painted over again
                    // further down.
                    g.DrawImage(gMousePosX == gIndex ? icoAct : ico, i * iTabWidth, 0);
                    // The text box starts 15 pixels into the tab to clear the slanted edge and
                    // ends 2 pixels before the tab's step width.
                    RectangleF rect = new RectangleF((i * iTabWidth) + 15, 6, iTabWidth - 17, 17);
                    string sText = ((zendador_page)ZendaDorDlg.pages[i]).GetName();
                    bool bSmall = false;

                    // Drops one character at a time until the text plus "..." fits the width. An
                    // empty name skips the loop. If even one character does not fit, the text
                    // becomes "" and only "..." is drawn.
                    while (sText.Length > 0 &&
                        g.MeasureString(sText + (bSmall ? "..." : string.Empty), global.RealFont(Font)).Width > rect.Width)
                    {
                        sText = sText.Substring(0, sText.Length - 1);
                        bSmall = true;
                    }
                    if (bSmall)
                        sText += "...";
                    g.DrawString(sText, global.RealFont(Font), penText.Brush, rect, stringOutFmt);
                }
                else
                {
                    bToolStrip = true;
                    // Inserting at 0 while i counts down leaves the menu in ascending page order.
                    curStrip.Items.Insert(0, ((zendador_page)ZendaDorDlg.pages[i]).toolStripButton);
                }
                gIndex--;
            }

            // The overflow button is shown only while at least one page went into the menu.
            if (btnShowMore.Visible != bToolStrip)
                btnShowMore.Visible = bToolStrip;

            // Two title lines run along the bottom up to the right edge of the overflow button;
            // the lower one is then darkened with verdunkeln.
            g.DrawLine(pen, 0, Height - 2, btnShowMore.Location.X + btnShowMore.Width, Height - 2);
            g.DrawLine(pen, 0, Height - 1, btnShowMore.Location.X + btnShowMore.Width, Height - 1);
            g.DrawLine(verdunkeln, 0, Height - 1, btnShowMore.Location.X + btnShowMore.Width, Height - 1);

            // These diagonals rise one pixel per pixel from just right of the overflow button to
            // the top edge, forming the left edge of the filled area.
            g.DrawLine(pen, btnShowMore.Location.X + btnShowMore.Width + 1, Height - 2, (btnShowMore.Location.X + btnShowMore.Width + 1) + (Height - 2), 0);
            g.DrawLine(pen, btnShowMore.Location.X + btnShowMore.Width + 1, Height - 1, (btnShowMore.Location.X + btnShowMore.Width + 1) + (Height - 1), 0);
            g.DrawLine(verdunkeln, btnShowMore.Location.X + btnShowMore.Width + 1, Height - 1, (btnShowMore.Location.X + btnShowMore.Width + 1) + (Height - 1), 0);

            // Everything right of the diagonal, up to the control's right edge, is filled with the
            // PAGE color.
            Brush bContent = new Pen(global.GetColor(COLOR_ID.PAGE)).Brush;

            Point[] points = new Point[4];
            points[0] = new Point(btnShowMore.Location.X + btnShowMore.Width + 1, Height);
            points[1] = new Point(btnShowMore.Location.X + btnShowMore.Width + 2 + Height, -1);
            points[2] = new Point(Width, -1);
            points[3] = new Point(Width, Height);
            g.FillPolygon(bContent, points);

            // Two fainter lines (alpha 100 and 75) soften the diagonal.
            g.DrawLine(new Pen(Color.FromArgb(100, pen.Color)), btnShowMore.Location.X + btnShowMore.Width + 2, Height - 1, (btnShowMore.Location.X + btnShowMore.Width + 2) + (Height - 1), 0);
            g.DrawLine(new Pen(Color.FromArgb(75, pen.Color)), btnShowMore.Location.X + btnShowMore.Width + 1, Height - 3, (btnShowMore.Location.X + btnShowMore.Width - 1) + (Height - 1), 0);

            //selectedPage
            if (iSelection >= 0 && iSelection < ZendaDorDlg.pages.Count)
            {
                int gPos = (iSelection * iTabWidth) + iIcoWidth;

                // The same fit test as in the loop; a selected tab that moved into the menu is not
                // drawn.
                if (gPos < btnShowMore.Location.X)
                {
                    // Drawn at y = 1, so the image's bottom rows cover the title lines under the
                    // selected tab.
                    g.DrawImage(icoUse, iSelection * iTabWidth, 1);
                    // The text sits 2 pixels higher (4 instead of 6) to match the raised outline
                    // of icoUse.
                    RectangleF rect = new RectangleF((iSelection * iTabWidth) + 15, 4, iTabWidth - 17, 17);
                    string sText = ((zendador_page)ZendaDorDlg.pages[iSelection]).GetName();
                    bool bSmall = false;

                    while (sText.Length > 0 &&
                        g.MeasureString(sText + (bSmall ? "..." : string.Empty), global.RealFont(Font)).Width > rect.Width)
                    {
                        sText = sText.Substring(0, sText.Length - 1);
                        bSmall = true;
                    }
                    if (bSmall)
                        sText += "...";
                    g.DrawString(sText, global.RealFont(Font), penText.Brush, rect, stringOutFmt);
                }
            }
            // Copies the buffer to the screen in one step, then releases the GDI objects made in
            // this call.
            eArgs.Graphics.DrawImage(bTemp, new Point(0, 0));
            g.Dispose();
            bTemp.Dispose();
            pen.Dispose();
            penText.Dispose();
            bContent.Dispose();
        }

        /// <summary>
        /// Works out which tab is under the cursor when it enters, repaints that tab and shows the
        /// tooltip with its name.
        /// </summary>
        private void tabs_MouseEnter(object sender, EventArgs e)
        {
            Point pNow = this.PointToClient(Cursor.Position);
            // Example with width 150: cursor x 165 gives 155, and 155 / 150 = 1, so tab 1. Integer
            // division truncates toward zero, so x 0 to 9 gives -10 to -1, which still maps to tab
            // 0.
            iMousePosX = pNow.X - (iIcoWidth - iTabWidth);

            int gNowIndex = iMousePosX / iTabWidth;

            InvalidateTabButton(gNowIndex);

            mPos = new Point(iMousePosX, pNow.Y);

            //ToolTip
            tooltip.Hide(this);
            tooltip.BackColor = global.GetColor(COLOR_ID.PAGE);

            // The tooltip appears 20 pixels above the strip, 10 pixels into the tab, and only for
            // an index that names an existing page.
            if (gNowIndex >= 0 && gNowIndex < ZendaDorDlg.pages.Count)
                tooltip.Show((ZendaDorDlg.pages[gNowIndex] as zendador_page).GetName(), this, (gNowIndex * iTabWidth) + 10, -20);
        }

        /// <summary>
        /// Repaints the last hovered tab and puts back the no-hover sentinel so the next paint
        /// draws no hover image.
        /// </summary>
        private void tabs_MouseLeave(object sender, EventArgs e)
        {
            InvalidateTabButton(iMousePosX / iTabWidth);
            mPos = new Point(int.MaxValue, int.MaxValue);

            //ToolTip
            tooltip.Hide(this);
        }

        private void tabs_MouseMove(object sender, MouseEventArgs e)
        {
            // Taken from the old mPos before it is overwritten, so both the tab being left and the
            // tab being entered can be repainted.
            int gPreIndex = mPos.X / iTabWidth;

            iMousePosX = e.X - (iIcoWidth - iTabWidth);
            int gNowIndex = iMousePosX / iTabWidth;

            mPos = new Point(iMousePosX, e.Y);

            // Repainting and tooltip changes happen only when the cursor crosses into another tab,
            // not on every move inside one.
            if (gPreIndex != gNowIndex)
            {
                InvalidateTabButton(gPreIndex);
                InvalidateTabButton(gNowIndex);

                //ToolTip
                tooltip.Hide(this);
                tooltip.BackColor = global.GetColor(COLOR_ID.PAGE);

                if (gNowIndex >= 0 && gNowIndex < ZendaDorDlg.pages.Count)
                    tooltip.Show((ZendaDorDlg.pages[gNowIndex] as zendador_page).GetName(), this, (gNowIndex * iTabWidth) + 10, -20);
            }
        }

        /// <summary>
        /// Selects the tab under the cursor. A negative index passes the count test here but is
        /// turned away by the range check in SetSelection(int).
        /// </summary>
        private void tabs_MouseDown(object sender, MouseEventArgs e)
        {
            // Moving focus to btnAddPage fires txtEditName_Leave, which commits a pending rename
            // before the selection changes.
            if (txtEditName.Visible)
                btnAddPage.Focus();

            int iSel = -1;

            // Uses the same 10-pixel shift as the hover code, so a click and the hover image agree
            // on which tab is hit.
            int gIndex = (e.X - (iIcoWidth - iTabWidth)) / iTabWidth;
            iSel = gIndex;

            if (gIndex < ZendaDorDlg.pages.Count)
                if (iSelection != iSel)
                    SetSelection(iSel);
        }

        /// <summary>
        /// Rebuilds the three tab bitmaps at the current iIcoWidth from the theme colors, then
        /// repaints. Any change of width or color has to go through here.
        /// </summary>
        public void RefreshColors()
        {
            Pen penActiveTemp = new Pen(global.GetColor(COLOR_ID.TAB_BUTTON_ACTIVE_BORDER));
            Pen penInactiveTemp = new Pen(global.GetColor(COLOR_ID.TAB_BUTTON_BORDER));
            Pen penTitleLine = new Pen(global.GetColor(COLOR_ID.TITLE_LINE));
            Pen penWhite = new Pen(Color.White);
            Color gTabNormal = global.GetColor(COLOR_ID.TAB_BUTTON_NORMAL);
            Color gTabHover = global.GetColor(COLOR_ID.TAB_BUTTON_HOVER);
            Color gTabActive = global.GetColor(COLOR_ID.TAB_BUTTON_ACTIVE);

            // New bitmaps are made on every call because iIcoWidth may have changed.
            ico = new Bitmap(iIcoWidth, 20, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            icoAct = new Bitmap(iIcoWidth, 20, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            icoUse = new Bitmap(iIcoWidth, 20, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            Graphics dokIco = Graphics.FromImage(ico);

            #region ico
            // Outline: a slant from (0,18) up to (13,5), a short step to (19,2), the top edge at y
            // = 2, a small corner and the right edge down to row 18.
            dokIco.DrawLine(penInactiveTemp, 0, 18, 13, 5);
            dokIco.DrawLine(penInactiveTemp, 14, 4, 19, 2);
            dokIco.DrawLine(penInactiveTemp, 20, 2, iIcoWidth - 4, 2);
            dokIco.DrawLine(penInactiveTemp, iIcoWidth - 3, 2, iIcoWidth - 1, 4);
            dokIco.DrawLine(penInactiveTemp, iIcoWidth - 1, 5, iIcoWidth - 1, 18);
            // The bottom row 19 takes the title-line color so the tab blends into the line beneath
            // the strip.
            dokIco.DrawLine(penTitleLine, 0, 19, iIcoWidth - 1, 19);
            // Alpha-100 copies of the border, set one pixel inside the slant and corners, soften
            // the jagged edge.
            Pen penTemp = new Pen(Color.FromArgb(100, penInactiveTemp.Color));
            dokIco.DrawLine(penTemp, 0, 17, 13, 4);
            ico.SetPixel(14, 3, penTemp.Color);
            ico.SetPixel(15, 3, penTemp.Color);
            ico.SetPixel(16, 2, penTemp.Color);
            ico.SetPixel(17, 2, penTemp.Color);
            ico.SetPixel(iIcoWidth - 2, 2, penTemp.Color);
            ico.SetPixel(iIcoWidth - 1, 3, penTemp.Color);
            // Fills rows 18 up to 3. Each row first gets a white line and then a colored line over
            // it, starting one pixel further right. This leaves a white rim along the slant and a
            // one-pixel white rim on the right.
            Pen penColorGradient = new Pen(gTabNormal);
            int i = 18;
            int j = 1;
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            // Alpha is the row number times 14. Row 17 gives 238 and row 3 gives 42, so more white
            // shows through toward the top. Row 18 keeps the theme color's own alpha.
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            // Here the start jumps by two instead of one, and the next two rows shorten on the
            // right as well, following the curve of the top corners.
            dokIco.DrawLine(penWhite, j++, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, ++j, i, iIcoWidth - 3, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            // In row 4 the white line starts at x = 16 and the color at 18. Row 3 starts at 18 and
            // 20, just under the top edge at y = 2.
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 2, i);
            dokIco.DrawLine(penColorGradient, (j += 2), i, iIcoWidth - 4, i);
            i--;
            penColorGradient.Color = Color.FromArgb(i * 14, gTabNormal);
            dokIco.DrawLine(penWhite, j, i, iIcoWidth - 3, i);
            dokIco.DrawLine(penColorGradient, (j += 2), i, iIcoWidth - 4, i);
            #endregion

            // icoAct repeats the ico drawing step for step, with the hover color in place of the
            // normal color.
            Graphics dokIcoAct = Graphics.FromImage(icoAct);

            #region icoAct
            dokIcoAct.DrawLine(penInactiveTemp, 0, 18, 13, 5);
            dokIcoAct.DrawLine(penInactiveTemp, 14, 4, 19, 2);
            dokIcoAct.DrawLine(penInactiveTemp, 20, 2, iIcoWidth - 4, 2);
            dokIcoAct.DrawLine(penInactiveTemp, iIcoWidth - 3, 2, iIcoWidth - 1, 4);
            dokIcoAct.DrawLine(penInactiveTemp, iIcoWidth - 1, 5, iIcoWidth - 1, 18);
            dokIcoAct.DrawLine(penTitleLine, 0, 19, iIcoWidth - 1, 19);
            Pen respTemp = new Pen(Color.FromArgb(100, penInactiveTemp.Color));
            dokIcoAct.DrawLine(respTemp, 0, 17, 13, 4);
            icoAct.SetPixel(14, 3, respTemp.Color);
            icoAct.SetPixel(15, 3, respTemp.Color);
            icoAct.SetPixel(16, 2, respTemp.Color);
            icoAct.SetPixel(17, 2, respTemp.Color);
            icoAct.SetPixel(iIcoWidth - 2, 2, respTemp.Color);
            icoAct.SetPixel(iIcoWidth - 1, 3, respTemp.Color);
            // The same gradient as ico, with alpha = row * 14, built on the hover color.
            Pen penColorGradientAct = new Pen(gTabHover);
            int iAct = 18;
            int jAct = 1;
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct++, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, ++jAct, iAct, iIcoWidth - 3, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 2, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, (jAct += 2), iAct, iIcoWidth - 4, iAct);
            iAct--;
            penColorGradientAct.Color = Color.FromArgb(iAct * 14, gTabHover);
            dokIcoAct.DrawLine(penWhite, jAct, iAct, iIcoWidth - 3, iAct);
            dokIcoAct.DrawLine(penColorGradientAct, (jAct += 2), iAct, iIcoWidth - 4, iAct);
            #endregion

            // icoUse uses the active border color. Its outline is two rows higher: the slant ends
            // at (15,3) and the top edge is at y = 0.
            Graphics dokIcoUse = Graphics.FromImage(icoUse);
            #region icoUse
            // Because the top edge is at y = 0, the fill below runs from row 18 up to row 1, two
            // rows more than in the other images.
            dokIcoUse.DrawLine(penActiveTemp, 0, 18, 15, 3);
            dokIcoUse.DrawLine(penActiveTemp, 16, 2, 21, 0);
            dokIcoUse.DrawLine(penActiveTemp, 22, 0, iIcoWidth - 4, 0);
            dokIcoUse.DrawLine(penActiveTemp, iIcoWidth - 3, 0, iIcoWidth - 1, 2);
            dokIcoUse.DrawLine(penActiveTemp, iIcoWidth - 1, 3, iIcoWidth - 1, 18);

            Pen penColorGradientUse = new Pen(gTabActive);
            // Row 19 is drawn in the active fill color instead of the title-line color, so no line
            // runs under the selected tab.
            dokIcoUse.DrawLine(penColorGradientUse, 0, 19, iIcoWidth - 1, 19);
            // The edge softening uses the inactive border color at alpha 100, even though the
            // outline itself is in the active color.
            Pen penUse = new Pen(Color.FromArgb(100, penInactiveTemp.Color));
            dokIcoUse.DrawLine(penUse, 0, 17, 15, 2);
            icoUse.SetPixel(16, 1, penUse.Color);
            icoUse.SetPixel(17, 1, penUse.Color);
            icoUse.SetPixel(18, 0, penUse.Color);
            icoUse.SetPixel(19, 0, penUse.Color);
            icoUse.SetPixel(iIcoWidth - 2, 0, penUse.Color);
            icoUse.SetPixel(iIcoWidth - 1, 1, penUse.Color);
            // Rows 18 down to 1. Alpha falls from 238 at row 17 to 14 at row 1, and the start
            // moves right as in ico, with the two-pixel jumps near the top.
            int iUse = 18;
            int jUse = 1;
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse++, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, ++jUse, iUse, iIcoWidth - 3, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 2, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, (jUse += 2), iUse, iIcoWidth - 4, iUse);
            iUse--;
            penColorGradientUse.Color = Color.FromArgb(iUse * 14, gTabActive);
            dokIcoUse.DrawLine(penWhite, jUse, iUse, iIcoWidth - 3, iUse);
            dokIcoUse.DrawLine(penColorGradientUse, (jUse += 2), iUse, iIcoWidth - 4, iUse);
            #endregion

            // Refresh repaints at once, so the new bitmaps show without waiting for another
            // invalidation.
            Refresh();
        }

        /// <summary>
        /// A change of this control's back color rebuilds the bitmaps, since their colors come from
        /// the theme.
        /// </summary>
        private void tabs_BackColorChanged(object sender, EventArgs e)
        {
            RefreshColors();
        }

        /// <summary>
        /// Opens the overflow menu right under the button, in screen coordinates.
        /// </summary>
        private void btnShowMore_Click(object sender, EventArgs e)
        {
            curStrip.Show(btnShowMore.PointToScreen(new Point(0, btnShowMore.Height)));
        }

        /// <summary>
        /// Finds the first unused generated name, adds the page, selects the last index and opens
        /// the rename box on it.
        /// </summary>
        private void btnAddPage_Click(object sender, EventArgs e)
        {
            // The scan restarts whenever the candidate is taken. Example: with pages named
            // prefix+1 and prefix+2, the candidate 1 matches, so 2 is tried; 2 matches, so 3 is
            // tried. 3 matches nothing, so prefix+3 is used.
            int i = 1;
            string sText = sNameBase + i.ToString();
            for (int j = 0; j < ZendaDorDlg.pages.Count; j++)
            {
                if (sText.CompareTo(((zendador_page)ZendaDorDlg.pages[j]).GetName()) == 0)
                {
                    sText = sNameBase + (++i).ToString();
                    // Setting j to -1 makes the loop's j++ start again at 0, so every page is
                    // checked against each new candidate.
                    j = -1;
                }
            }
            // AddPage takes the name directly; SetSelection and ShowTxtAtTab then act on index
            // Count - 1.
            ZendaDorDlg.dlg.AddPage(sText);

            SetSelection(ZendaDorDlg.pages.Count - 1);
            ShowTxtAtTab(ZendaDorDlg.pages.Count - 1);
        }

        /// <summary>
        /// Deletes the selected page and keeps the same index selected, or the one before it if the
        /// last page was removed.
        /// </summary>
        private void btnDelPage_Click(object sender, EventArgs e)
        {
            // An iSelection past the end of the list means there is nothing to delete here.
            if (ZendaDorDlg.pages.Count <= iSelection)
                return;

            // A confirmation is asked only when the page's ctrl is non-null; when ctrl is null the
            // page is deleted without asking.
            if ((ZendaDorDlg.pages[iSelection] as zendador_page).ctrl != null)
                if (!global.ShowZendaDorQuestionMsg("Wollen Sie das Register mit allen Elementen wirklich entfernen?"))
                    return;

            ZendaDorDlg.dlg.DelPage((zendador_page)ZendaDorDlg.pages[iSelection]);

            // Example: with three pages and index 2 deleted, two remain, so i = 2 is out of range
            // and becomes 1. When the only page is deleted, i becomes -1 and SetSelection(int)
            // ignores it.
            int i = iSelection;

            if (i >= ZendaDorDlg.pages.Count)
                i--;
            else if (i < 0)
                i = 0;

            SetSelection(i);
        }

        /// <summary>
        /// Runs when the rename box loses focus, including focus moves made by MouseDown, KeyDown
        /// and Return.
        /// </summary>
        private void txtEditName_Leave(object sender, EventArgs e)
        {
            // An empty name is refused: focus goes back to the box, which stays open until some
            // text is entered.
            if (txtEditName.Text.Length > 0)
            {
                txtEditName.Visible = false;
                // The index is checked again because the page list may have shrunk while the box
                // was open.
                if (iCurEdit < ZendaDorDlg.pages.Count)
                    ((zendador_page)ZendaDorDlg.pages[iCurEdit]).SetName(txtEditName.Text);
                // The box has no region: .NET takes the null region as the whole control, Mono throws.
                Invalidate();
            }
            else
                txtEditName.Focus();
        }

        /// <summary>
        /// Places the rename box over tab iEdit, fills it with the current name and focuses it.
        /// </summary>
        public void ShowTxtAtTab(int iEdit)
        {
            txtEditName.Width = iIcoWidth;
            iCurEdit = iEdit;

            // If the tab would reach the overflow button, the box is pushed left so that it ends
            // at the button. Example with width 150, bitmap width 160 and the button at 488: iEdit
            // 3 gives 610 > 488, so x = min(488 - 160, 450) = 328. iEdit 2 gives 460, so x = 300.
            if (iEdit * iTabWidth + iIcoWidth > btnShowMore.Location.X)
            {
                int iX = btnShowMore.Location.X - txtEditName.Width;
                int iX2 = iEdit * iTabWidth;
                txtEditName.Location = new Point(iX < iX2 ? iX : iX2, txtEditName.Location.Y);
            }
            else
                txtEditName.Location = new Point(iEdit * iTabWidth, txtEditName.Location.Y);

            // For an index outside the list the box keeps its old text.
            if (iCurEdit < ZendaDorDlg.pages.Count)
                txtEditName.Text = ((zendador_page)ZendaDorDlg.pages[iCurEdit]).GetName();

            txtEditName.Visible = true;
            txtEditName.Focus();
        }

        /// <summary>
        /// Opens the rename box for the tab under the cursor.
        /// </summary>
        private void tabs_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int iSel = -1;
            // The fixed 10 equals iIcoWidth - iTabWidth, so this maps x to the same tab index as
            // the other mouse handlers.
            if ((iSel = (e.X - 10) / iTabWidth) < ZendaDorDlg.pages.Count)
                ShowTxtAtTab(iSel);
        }

        /// <summary>
        /// Return commits the rename by moving focus away, which fires txtEditName_Leave.
        /// </summary>
        private void txtEditName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnAddPage.Focus();
        }

        /// <summary>
        /// Left and Right step the selection without wrapping; Tab moves focus to the add button.
        /// </summary>
        private void tabs_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if (iSelection > 0)
                {
                    SetSelection(iSelection - 1);
                }
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (iSelection < ZendaDorDlg.pages.Count - 1)
                {
                    SetSelection(iSelection + 1);
                }
            }
            else if (e.KeyCode == Keys.Tab)
            {
                btnAddPage.Focus();
            }
        }

        /// <summary>
        /// Flips the stored flag and passes the new value to zendador_ctrl.SetShowVerHorButtons in
        /// one expression.
        /// </summary>
        private void btnShowRotation_Click(object sender, EventArgs e)
        {
            zendador_ctrl.SetShowVerHorButtons(bShowRotation = !bShowRotation);
        }

        /// <summary>
        /// Repaints one tab for hover changes. The selected tab is skipped because it always shows
        /// icoUse, hovered or not.
        /// </summary>
        private void InvalidateTabButton(int iNr)
        {
            if (iNr == iSelection)
                return;

            // Tab 0 is repainted over its full bitmap width from x = 0. Any other tab starts 10
            // pixels into its step, to the right of the overlap. Both start at y = 2, where the
            // outline of the unselected images begins.
            if (iNr == 0)
                Invalidate(new Region(new Rectangle(iNr * iTabWidth, 2, iIcoWidth, Height - 2)));
            else
                Invalidate(new Region(new Rectangle((iNr * iTabWidth) + (iIcoWidth - iTabWidth), 2, iTabWidth, Height - 2)));
        }

        /// <summary>
        /// Out-of-range indices, including -1 from the mouse code or from deleting the last page,
        /// return without any change.
        /// </summary>
        public void SetSelection(int iSel)
        {
            if (iSel < 0 || iSel >= ZendaDorDlg.pages.Count)
                return;

            SetSelection((zendador_page)ZendaDorDlg.pages[iSel]);
        }

        /// <summary>
        /// The index may still point past the end of the list after pages are removed.
        /// </summary>
        public int GetSelection()
        {
            return iSelection;
        }

        /// <summary>
        /// Matches by reference, not by name. Each page's Visible and toolStripButton.Checked are
        /// set to whether it is this page. If the page is not in the list, none stays visible and
        /// iSelection keeps its old value.
        /// </summary>
        public void SetSelection(zendador_page page)
        {
            int iOldSel = iSelection;
            //Set the right page visible/invisible
            for (int i = 0; i < ZendaDorDlg.pages.Count; i++)
            {
                // One chained assignment gives the same boolean to both properties and to b.
                bool b;
                ((zendador_page)ZendaDorDlg.pages[i]).Visible =
                    ((zendador_page)ZendaDorDlg.pages[i]).toolStripButton.Checked = b = (object)ZendaDorDlg.pages[i] == (object)page;

                if (b)
                    iSelection = i;
            }

            //refresh
            Invalidate(new Region(new Rectangle(iOldSel * iTabWidth, 0, iIcoWidth, Height)));
            // Repaints both the old and the new selected tab over their full bitmap width and
            // height, since icoUse is taller than the other images.
            Invalidate(new Region(new Rectangle(iSelection * iTabWidth, 0, iIcoWidth, Height)));

            // Sent on every call, even when the same page is selected again.
            ZENDADOR_MSG.Send(ZENDADOR_MSGS.TAB_CHANGED, 0);
        }

        /// <summary>
        /// Picks the overflow-arrow image to match the icon color set, then applies dark-mode
        /// styling to the control.
        /// </summary>
        private void tabs_Load(object sender, EventArgs e)
        {
            Image img = zendador.Properties.Resources.navigate_down2;

            // The White icon color gets the white arrow; any other value gets the other arrow.
            switch (IconSet.IconColor)
            {
                case IconColor.White:
                    img = zendador.Properties.Resources.navigate_down_two_white;
                    break;

                default:
                    img = zendador.Properties.Resources.navigate_down_two;
                    break;
            }
            btnShowMore.BackgroundImage = img;
            pelsaria.DarkMode.DarkMode.SetDarkMode(this);
        }
            
        /// <summary>
        /// Releases the designer container when disposing; the bitmaps, pens and tooltip are not
        /// released here.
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
        /// Creates the rename box (hidden, at most 50 characters) and the overflow button (hidden,
        /// anchored top-right so it stays at the right edge when the strip is resized). It also
        /// hooks every paint, mouse, key and load handler of the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtEditName = new zendador.Controls.EFTextBox();
            this.btnShowMore = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtEditName
            // 
            this.txtEditName.Location = new System.Drawing.Point(68, 1);
            this.txtEditName.MaxLength = 50;
            this.txtEditName.Name = "txtEditName";
            this.txtEditName.Size = new System.Drawing.Size(17, 20);
            this.txtEditName.TabIndex = 1;
            this.txtEditName.Visible = false;
            this.txtEditName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEditName_KeyDown);
            this.txtEditName.Leave += new System.EventHandler(this.txtEditName_Leave);
            // 
            // btnShowMore
            // 
            this.btnShowMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowMore.BackgroundImage = global::zendador.Properties.Resources.navigate_down2;
            this.btnShowMore.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnShowMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowMore.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.btnShowMore.Location = new System.Drawing.Point(488, 0);
            this.btnShowMore.Name = "btnShowMore";
            this.btnShowMore.Size = new System.Drawing.Size(18, 18);
            this.btnShowMore.TabIndex = 2;
            this.btnShowMore.UseVisualStyleBackColor = true;
            this.btnShowMore.Visible = false;
            this.btnShowMore.Click += new System.EventHandler(this.btnShowMore_Click);
            // 
            // tabs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtEditName);
            this.Controls.Add(this.btnShowMore);
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Name = "tabs";
            this.Size = new System.Drawing.Size(529, 21);
            this.Load += new System.EventHandler(this.tabs_Load);
            this.BackColorChanged += new System.EventHandler(this.tabs_BackColorChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.tabs_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabs_KeyDown);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tabs_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabs_MouseDown);
            this.MouseEnter += new System.EventHandler(this.tabs_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.tabs_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabs_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

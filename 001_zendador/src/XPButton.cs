/*
 * Draws a button with four prerendered faces (normal, focused, hovered and pressed), each a
 * two-band vertical gradient inside a rounded two-ring frame with the button image on top.
 * OnSizeChanged renders all four into bitmaps the size of the control and is re-run when size,
 * enabled state, image or parent back colour changes. OnPaint only picks one bitmap by the bHover,
 * bMouseDown and bFocus flags that the mouse and focus handlers set before calling Refresh. A 100
 * ms timer started on mouse entry polls the cursor, clearing hover once the cursor is outside and
 * showing a tooltip built from the button text on its sixth tick. While disabled, the faces carry
 * a greyscale copy of the image made by DisableImage.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace zendador
{
    public class XPButton : Button
    {
        /// <summary>
        /// Gradient pens shared by every instance: each face takes a ...1 array for its upper band
        /// and a ...2 array for its lower band. They live for the whole process, and the paint
        /// methods dispose only their own local border pens, never these.
        /// </summary>
        static Pen[] colNormal1 = new Pen[7] { 
            new Pen(Color.FromArgb(242, 242, 242)),
            new Pen(Color.FromArgb(241, 241, 241)),
            new Pen(Color.FromArgb(240, 240, 240)),
            new Pen(Color.FromArgb(239, 239, 239)),
            new Pen(Color.FromArgb(238, 238, 238)),
            new Pen(Color.FromArgb(237, 237, 237)),
            new Pen(Color.FromArgb(236, 236, 236))
        };
        /// <summary>
        /// The lower-band palettes can have more entries than the band has rows; rows sample the
        /// array, so on short buttons some entries are skipped (worked example in paint_normal).
        /// </summary>
        static Pen[] colNormal2 = new Pen[15] { 
            new Pen(Color.FromArgb(221, 221, 221)),
            new Pen(Color.FromArgb(220, 220, 220)),
            new Pen(Color.FromArgb(219, 219, 219)),
            new Pen(Color.FromArgb(218, 218, 218)),
            new Pen(Color.FromArgb(217, 217, 217)),
            new Pen(Color.FromArgb(216, 216, 216)),
            new Pen(Color.FromArgb(215, 215, 215)),
            new Pen(Color.FromArgb(214, 214, 214)),
            new Pen(Color.FromArgb(213, 213, 213)),
            new Pen(Color.FromArgb(212, 212, 212)),
            new Pen(Color.FromArgb(211, 211, 211)),
            new Pen(Color.FromArgb(210, 210, 210)),
            new Pen(Color.FromArgb(209, 209, 209)),
            new Pen(Color.FromArgb(208, 208, 208)),
            new Pen(Color.FromArgb(207, 207, 207))
        };
        static Pen[] colHover1 = new Pen[7] { 
            new Pen(Color.FromArgb(234, 246, 253)),
            new Pen(Color.FromArgb(232, 246, 253)),
            new Pen(Color.FromArgb(230, 245, 253)),
            new Pen(Color.FromArgb(228, 244, 252)),
            new Pen(Color.FromArgb(225, 243, 252)),
            new Pen(Color.FromArgb(220, 241, 252)),
            new Pen(Color.FromArgb(217, 240, 252))
        };
        static Pen[] colHover2 = new Pen[9] { 
            new Pen(Color.FromArgb(190, 230, 253)),
            new Pen(Color.FromArgb(188, 229, 252)),
            new Pen(Color.FromArgb(185, 227, 251)),
            new Pen(Color.FromArgb(181, 226, 250)),
            new Pen(Color.FromArgb(178, 224, 249)),
            new Pen(Color.FromArgb(175, 222, 248)),
            new Pen(Color.FromArgb(172, 220, 247)),
            new Pen(Color.FromArgb(169, 219, 246)),
            new Pen(Color.FromArgb(167, 217, 245))
        };
        static Pen[] colClick1 = new Pen[7] { 
            new Pen(Color.FromArgb(229, 244, 252)),
            new Pen(Color.FromArgb(225, 242, 251)),
            new Pen(Color.FromArgb(221, 240, 250)),
            new Pen(Color.FromArgb(216, 238, 250)),
            new Pen(Color.FromArgb(211, 236, 249)),
            new Pen(Color.FromArgb(206, 233, 248)),
            new Pen(Color.FromArgb(196, 229, 246))
        };
        static Pen[] colClick2 = new Pen[8] { 
            new Pen(Color.FromArgb(152, 209, 239)),
            new Pen(Color.FromArgb(147, 206, 237)),
            new Pen(Color.FromArgb(140, 202, 235)),
            new Pen(Color.FromArgb(134, 198, 232)),
            new Pen(Color.FromArgb(127, 194, 229)),
            new Pen(Color.FromArgb(120, 189, 226)),
            new Pen(Color.FromArgb(114, 185, 223)),
            new Pen(Color.FromArgb(109, 182, 221))
        };
        /// <summary>
        /// Face selectors read only by OnPaint; every handler that changes one calls Refresh so the
        /// new face shows at once.
        /// </summary>
        bool bHover;
        bool bMouseDown;
        bool bFocus;
        /// <summary>
        /// Greyscale copy of Image, drawn instead of Image while Enabled is false; once made it is
        /// reused by every rebuild until SetButtonImage replaces it.
        /// </summary>
        Image imgDisabled;
        /// <summary>
        /// Used as a one-shot poll: OnTimerTick stops it first and restarts it only while the
        /// cursor is still over the button, so ticks never overlap.
        /// </summary>
        Timer timer = new Timer();
        ToolTip ttip = new ToolTip();
        /// <summary>
        /// Where the image goes inside each face, in control pixels; null means the rectangle inset
        /// two pixels from every edge. It is read only while faces are rendered, so a change needs
        /// a rebuild (resize, SetButtonImage, Enabled change) before it shows.
        /// </summary>
        public Rectangle? ButtonImageRect;
        /// <summary>
        /// One cached face per visual state, always the control's current Width by Height and
        /// disposed before each rebuild replaces it.
        /// </summary>
        Bitmap bmpNormal;
        Bitmap bmpFocus;
        Bitmap bmpHover;
        Bitmap bmpClick;

        public XPButton() {
            // Setting SupportsTransparentBackColor before the BackColor assignment is required,
            // since WinForms rejects a transparent back colour on controls without that style.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = System.Drawing.Color.Transparent;

            Paint += OnPaint;

            MouseEnter += OnMouseEnter;
            MouseHover += OnMouseHover;
            MouseLeave += OnMouseLeave;
            MouseDown += OnMouseDown;
            MouseUp += OnMouseUp;
            // Ten ticks a second; with tickCounter the tooltip appears on the sixth tick, about
            // 600 ms after the mouse enters.
            timer.Interval = 100;
            timer.Tick += OnTimerTick;
            Enter += OnEnter;
            Leave += OnLeave;
            EnabledChanged += OnEnabledChanged;
            SizeChanged += OnSizeChanged;

            // Assigning AutomaticDelay resets the other three delays, so it must come before them
            // or their values would be overwritten.
            ttip.AutomaticDelay = 100;
            ttip.AutoPopDelay = 5000;
            ttip.InitialDelay = 150;
            ttip.ReshowDelay = 50;
            ttip.UseAnimation = true;
            ttip.UseFading = true;
            // Hides a tooltip that may still be showing and stops the poll so no tick runs against
            // the disposed control.
            Disposed += OnDisposed;
        }
        /// <summary>
        /// Returns a new 32-bit ARGB bitmap owned by the caller, in which each pixel's red, green
        /// and blue are all set to 0.299 R + 0.587 G + 0.114 B of the source, with alpha kept; a
        /// pure red pixel becomes grey 76.
        /// </summary>
        System.Drawing.Image DisableImage(System.Drawing.Image Image) {
            var matrix =
                new ColorMatrix(
                    new float[][]
                    {
                        new float[]{0.299f, 0.299f, 0.299f, 0f, 0f},
                        new float[]{0.587f, 0.587f, 0.587f, 0f, 0f},
                        new float[]{0.114f, 0.114f, 0.114f, 0f, 0f},
                        new float[]{0f, 0f, 0f, 1f, 0f},
                        new float[]{0f, 0f, 0f, 0f, 1f},
                    });

            var ia = new ImageAttributes();
            ia.SetColorMatrix(matrix);

            var bmpNew = new Bitmap(Image.Width, Image.Height, PixelFormat.Format32bppArgb);
            // Keeps the copy's DPI equal to the source's so both report the same physical size
            // when drawn.
            bmpNew.SetResolution(Image.HorizontalResolution, Image.VerticalResolution);
            var gfx = Graphics.FromImage(bmpNew);
            gfx.DrawImage(Image, new Rectangle(0, 0, bmpNew.Width, bmpNew.Height), 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, ia);
            gfx.Dispose();
            ia.Dispose();

            return bmpNew;
        }
        /// <summary>
        /// img must not be null, since DisableImage reads its size straight away.
        /// </summary>
        public void SetButtonImage(Image img) {
            Image = img;

            // The greyed copy is made here; an Image assigned straight to the property gets one
            // when the faces are next rebuilt.
            imgDisabled = DisableImage(Image);

            // The image is baked into the cached faces, so they must be rebuilt before Refresh or
            // the old image would still be drawn.
            OnSizeChanged(null, null);
            Refresh();
        }
        /// <summary>
        /// Cleanup on disposal: the tooltip is owned by this control and the timer could otherwise
        /// still tick after it is gone.
        /// </summary>
        void OnDisposed(object sender, EventArgs args) {
            ttip.Hide(this);
            timer.Stop();
        }
        /// <summary>
        /// Enabled decides whether Image or imgDisabled is baked into the faces, so all four are
        /// re-rendered, then shown.
        /// </summary>
        void OnEnabledChanged(object sender, EventArgs args) {
            OnSizeChanged(null, null);
            Refresh();
        }
        /// <summary>
        /// Only one cached bitmap is drawn, and the order sets priority: pressed beats hover, hover
        /// beats focus. The faces are rendered in OnSizeChanged, and built here only if that has not
        /// run yet.
        /// </summary>
        void OnPaint(object sender, PaintEventArgs args) {
            if (bmpNormal == null) OnSizeChanged(null, null);
            // Still null when Width or Height is 0, since OnSizeChanged cannot make a bitmap then;
            // nothing is drawn in that case.
            if (bmpNormal == null) return;
            if (bMouseDown) {
                args.Graphics.DrawImage(bmpClick, new Point(0, 0));
                return;
            }
            if (bHover) {
                args.Graphics.DrawImage(bmpHover, new Point(0, 0));
                return;
            }
            if (bFocus) {
                args.Graphics.DrawImage(bmpFocus, new Point(0, 0));
                return;
            }
            args.Graphics.DrawImage(bmpNormal, new Point(0, 0));
        }
        /// <summary>
        /// Starts the poll that later shows the tooltip and checks that the cursor is still inside.
        /// </summary>
        void OnMouseEnter(object sender, EventArgs args) {
            bHover = true;
            Refresh();
            timer.Start();
        }
        /// <summary>
        /// Only acts when bHover is false although the cursor rests on the button, for instance
        /// after a tick cleared it; it restores the hover face and restarts the poll if that had
        /// stopped.
        /// </summary>
        void OnMouseHover(object sender, EventArgs args) {
            if (!bHover) {
                bHover = true;
                Refresh();
                if (!timer.Enabled)
                    timer.Start();
            }
        }
        /// <summary>
        /// The timer is left running; its next tick sees bHover false, resets tickCounter and does
        /// not restart. If the mouse re-enters before that tick, the counter keeps its count and
        /// the tooltip is not shown again.
        /// </summary>
        void OnMouseLeave(object sender, EventArgs args) {
            bHover = false;
            Refresh();
            ttip.Hide(this);
        }
        void OnEnter(object sender, EventArgs args) {
            bFocus = true;
            Refresh();
        }
        void OnLeave(object sender, EventArgs args) {
            bFocus = false;
            Refresh();
            ttip.Hide(this);
        }
        /// <summary>
        /// Focus() raises Enter, so bFocus is set as well; the focus face shows once the button is
        /// released and the cursor has left.
        /// </summary>
        void OnMouseDown(object sender, MouseEventArgs args) {
            bMouseDown = true;
            Focus();
            Refresh();
        }
        /// <summary>
        /// Clears the pressed state wherever the mouse is released; OnPaint then falls back to
        /// hover, focus or normal in that order.
        /// </summary>
        void OnMouseUp(object sender, MouseEventArgs args) {
            bMouseDown = false;
            Refresh();
        }
        /// <summary>
        /// Each tick either ends the poll (not hovering, cursor outside, or disposed) or advances
        /// tickCounter and re-arms the timer.
        /// </summary>
        void OnTimerTick(object sender, EventArgs args) {
            // Stopped first so that every return path below leaves the timer off unless the last
            // line restarts it.
            timer.Stop();
            if (IsDisposed)
                return;
            if (!bHover) {
                ttip.Hide(this);
                tickCounter = 0;
                return;
            }
            Point pos_cur = Cursor.Position;
            // Top-left of the button in screen coordinates, to compare with Cursor.Position; the
            // test is inclusive, so a cursor exactly at X + Width or Y + Height still counts as
            // inside.
            Point pos_btn = PointToScreen(new Point(0, 0));
            if (pos_cur.X < pos_btn.X || pos_cur.Y < pos_btn.Y || pos_cur.X > (pos_btn.X + Width) || pos_cur.Y > (pos_btn.Y + Height)) {
                ttip.Hide(this);
                tickCounter = 0;
                // Clears a hover state that no MouseLeave has cleared, so the hover face cannot
                // stick after the cursor has gone.
                bHover = false;
                Refresh();
                return;
            }
            // Trace: entering leaves the counter at 0, ticks one to five raise it to 5, and tick
            // six shows the tooltip and moves it to 6; later ticks only count up, so it shows once
            // per hover until a tick resets the counter.
            if (tickCounter == 5) {
                TooltipAnzeigen();
                tickCounter++;
            }
            else
                tickCounter++;
            timer.Start();
        }
        /// <summary>
        /// Any exception here is swallowed, so a failure just means no tooltip.
        /// </summary>
        void TooltipAnzeigen() {
            try {
                ttip.BackColor = @global.GetColor(COLOR_ID.PAGE);
                ttip.ToolTipIcon = ToolTipIcon.Info;

                // With at least two parts, the first is the title and the second the body, and
                // further parts are ignored; otherwise the whole text is the body.
                string[] parts = this.Text.Split(Const.dollar_split);
                if (parts.Length > 1) {
                    ttip.ToolTipTitle = parts[0];
                    ttip.Show(parts[1], this, Cursor.Current.Size.Width, Cursor.Current.Size.Height);
                }
                else {
                    // The title comes from the parent's lblTitle; with any other parent it keeps
                    // whatever title an earlier call set.
                    if (Parent is zendador_wnd)
                        ttip.ToolTipTitle = (Parent as zendador_wnd).lblTitle.Text;
                    else if (Parent is zendador_ctrl && (Parent as zendador_ctrl).pBase != null && (Parent as zendador_ctrl).pBase != null)
                        ttip.ToolTipTitle = (Parent as zendador_ctrl).pBase.lblTitle.Text;

                    // The x and y are the cursor's width and height taken as an offset from the
                    // button's top-left, so the tooltip always appears at the same spot on the
                    // button rather than at the cursor.
                    ttip.Show(this.Text, this, Cursor.Current.Size.Width, Cursor.Current.Size.Height);
                }
            }
            catch { }
        }

        /// <summary>
        /// Re-renders the faces without calling Refresh, so the new ones appear on the next paint.
        /// </summary>
        protected override void OnParentBackColorChanged(EventArgs e) {
            base.OnParentBackColorChanged(e);

            OnSizeChanged(null, null);
        }
        /// <summary>
        /// Rebuilds every cached face for the current size, Image, Enabled state and
        /// ButtonImageRect; the other handlers call it with null arguments for that purpose.
        /// </summary>
        void OnSizeChanged(object sender, EventArgs args) {
            // A bitmap cannot have a zero dimension, so this skips the rebuild and leaves the old
            // faces (or none) in place.
            if (Width == 0 || Height == 0) return;

            // Makes the grey copy lazily for an Image assigned without SetButtonImage; an existing
            // copy is kept as it is.
            if (Image != null && imgDisabled == null) imgDisabled = DisableImage(Image);
            // The previous faces are disposed before the fields are replaced, so each rebuild
            // frees the last set's GDI+ memory.
            if (bmpClick != null) bmpClick.Dispose();
            if (bmpFocus != null) bmpFocus.Dispose();
            if (bmpHover != null) bmpHover.Dispose();
            if (bmpNormal != null) bmpNormal.Dispose();
            bmpClick = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            bmpFocus = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            bmpHover = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            bmpNormal = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);

            // The four renders are independent of each other; each only needs its bitmap to match
            // the current Width and Height.
            paint_normal();

            paint_focus();

            paint_hover();

            paint_click();
        }

        /// <summary>
        /// Renders the idle face: grey gradient, white inner ring, dark outer ring and the image;
        /// paint_focus, paint_hover and paint_click repeat these steps and differ only in palettes
        /// and ring colour.
        /// </summary>
        void paint_normal() {
            Bitmap bmp = bmpNormal;
            Graphics g = Graphics.FromImage(bmp);

            Pen[] colDown = colNormal1;
            Pen[] colUp = colNormal2;

            Pen penDark = new Pen(Color.DarkGray);
            Pen penLight = new Pen(Color.White);

            // The two bands fill Height - 3 rows from row 2 to row Height - 2, with the upper band
            // one row larger or equal. For Height 24 that gives 11 upper rows (2 to 12) and 10
            // lower rows (13 to 22); row 22 is then overdrawn by the light ring.
            int colDownCount = (Height - 4) / 2 + 1;
            int colUpCount = (Height - 4) / 2 + ((Height - 4) % 2);
            int row = 2;

            for (int i = 0; i < colDownCount; i++) {
                // Row i takes entry floor(Length * i / count), stretching the palette over the
                // band; i stays below count, so the index stays below Length. Trace: with 15 lower
                // pens over 10 rows, the entries used are 0, 1, 3, 4, 6, 7, 9, 10, 12 and 13.
                g.DrawLine(colDown[(int)(colDown.Length * ((float)i / (float)colDownCount))], 2, row, Width - 3, row);
                row++;
            }
            for (int i = 0; i < colUpCount; i++) {
                g.DrawLine(colUp[(int)(colUp.Length * ((float)i / (float)colUpCount))], 2, row, Width - 3, row);
                row++;
            }

            ///ra-border
            g.DrawLine(penLight, 1, 2, 1, Height - 3);
            g.DrawLine(penLight, 2, 1, Width - 3, 1);
            g.DrawLine(penLight, Width - 2, Height - 3, Width - 2, 2);
            g.DrawLine(penLight, 2, Height - 2, Width - 3, Height - 2);
            // The dark ring runs along the control's edge and the light ring one pixel inside;
            // every line stops short of the corners. With the SetPixel calls below, the corners
            // get a diagonal step while the four outermost corner pixels stay transparent.
            g.DrawLine(penDark, 0, 1, 0, Height - 2);
            g.DrawLine(penDark, 1, 0, Width - 2, 0);
            g.DrawLine(penDark, Width - 1, Height - 2, Width - 1, 1);
            g.DrawLine(penDark, 1, Height - 1, Width - 2, Height - 1);
            bmp.SetPixel(1, 1, penDark.Color);
            bmp.SetPixel(Width - 2, 1, penDark.Color);
            bmp.SetPixel(1, Height - 2, penDark.Color);
            bmp.SetPixel(Width - 2, Height - 2, penDark.Color);
            bmp.SetPixel(2, 2, penLight.Color);
            bmp.SetPixel(Width - 3, 2, penLight.Color);
            bmp.SetPixel(2, Height - 3, penLight.Color);
            bmp.SetPixel(Width - 3, Height - 3, penLight.Color);

            ///image
            Rectangle rcImage = new Rectangle(2, 2, Width - 4, Height - 4);
            // DrawImage scales the image to fill the target rectangle, so an image whose size
            // differs from rcImage is stretched.
            if (Image != null) {
                if (Enabled)
                    g.DrawImage(Image, ButtonImageRect == null ? rcImage : ButtonImageRect.Value);
                else
                    g.DrawImage(imgDisabled, ButtonImageRect == null ? rcImage : ButtonImageRect.Value);
            }
            g.Dispose();
            penDark.Dispose();
            penLight.Dispose();
        }
        /// <summary>
        /// Same gradient and geometry as the normal face; only the inner ring is blue instead of
        /// white, which is all that marks focus.
        /// </summary>
        void paint_focus() {
            Bitmap bmp = bmpFocus;
            Graphics g = Graphics.FromImage(bmp);

            Pen[] colDown = colNormal1;
            Pen[] colUp = colNormal2;

            Pen penDark = new Pen(Color.DarkGray);
            Pen penLight = new Pen(Color.FromArgb(72, 216, 251));

            int colDownCount = (Height - 4) / 2 + 1;
            int colUpCount = (Height - 4) / 2 + ((Height - 4) % 2);
            int row = 2;

            for (int i = 0; i < colDownCount; i++) {
                g.DrawLine(colDown[(int)(colDown.Length * ((float)i / (float)colDownCount))], 2, row, Width - 3, row);
                row++;
            }
            for (int i = 0; i < colUpCount; i++) {
                g.DrawLine(colUp[(int)(colUp.Length * ((float)i / (float)colUpCount))], 2, row, Width - 3, row);
                row++;
            }

            ///ra-border
            g.DrawLine(penLight, 1, 2, 1, Height - 3);
            g.DrawLine(penLight, 2, 1, Width - 3, 1);
            g.DrawLine(penLight, Width - 2, Height - 3, Width - 2, 2);
            g.DrawLine(penLight, 2, Height - 2, Width - 3, Height - 2);
            g.DrawLine(penDark, 0, 1, 0, Height - 2);
            g.DrawLine(penDark, 1, 0, Width - 2, 0);
            g.DrawLine(penDark, Width - 1, Height - 2, Width - 1, 1);
            g.DrawLine(penDark, 1, Height - 1, Width - 2, Height - 1);
            bmp.SetPixel(1, 1, penDark.Color);
            bmp.SetPixel(Width - 2, 1, penDark.Color);
            bmp.SetPixel(1, Height - 2, penDark.Color);
            bmp.SetPixel(Width - 2, Height - 2, penDark.Color);
            bmp.SetPixel(2, 2, penLight.Color);
            bmp.SetPixel(Width - 3, 2, penLight.Color);
            bmp.SetPixel(2, Height - 3, penLight.Color);
            bmp.SetPixel(Width - 3, Height - 3, penLight.Color);

            ///image
            Rectangle rcImage = new Rectangle(2, 2, Width - 4, Height - 4);
            if (Image != null) {
                if (Enabled)
                    g.DrawImage(Image, ButtonImageRect == null ? rcImage : ButtonImageRect.Value);
                else
                    g.DrawImage(imgDisabled, ButtonImageRect == null ? rcImage : ButtonImageRect.Value);
            }
            g.Dispose();
            penDark.Dispose();
            penLight.Dispose();
        }
        /// <summary>
        /// The normal face's geometry with the blue hover palettes; the inner ring stays white.
        /// </summary>
        void paint_hover() {
            Bitmap bmp = bmpHover;
            Graphics g = Graphics.FromImage(bmp);

            Pen[] colDown = colHover1;
            Pen[] colUp = colHover2;

            Pen penDark = new Pen(Color.DarkGray);
            Pen penLight = new Pen(Color.White);

            int colDownCount = (Height - 4) / 2 + 1;
            int colUpCount = (Height - 4) / 2 + ((Height - 4) % 2);
            int row = 2;

            for (int i = 0; i < colDownCount; i++) {
                g.DrawLine(colDown[(int)(colDown.Length * ((float)i / (float)colDownCount))], 2, row, Width - 3, row);
                row++;
            }
            for (int i = 0; i < colUpCount; i++) {
                g.DrawLine(colUp[(int)(colUp.Length * ((float)i / (float)colUpCount))], 2, row, Width - 3, row);
                row++;
            }

            ///ra-border
            g.DrawLine(penLight, 1, 2, 1, Height - 3);
            g.DrawLine(penLight, 2, 1, Width - 3, 1);
            g.DrawLine(penLight, Width - 2, Height - 3, Width - 2, 2);
            g.DrawLine(penLight, 2, Height - 2, Width - 3, Height - 2);
            g.DrawLine(penDark, 0, 1, 0, Height - 2);
            g.DrawLine(penDark, 1, 0, Width - 2, 0);
            g.DrawLine(penDark, Width - 1, Height - 2, Width - 1, 1);
            g.DrawLine(penDark, 1, Height - 1, Width - 2, Height - 1);
            bmp.SetPixel(1, 1, penDark.Color);
            bmp.SetPixel(Width - 2, 1, penDark.Color);
            bmp.SetPixel(1, Height - 2, penDark.Color);
            bmp.SetPixel(Width - 2, Height - 2, penDark.Color);
            bmp.SetPixel(2, 2, penLight.Color);
            bmp.SetPixel(Width - 3, 2, penLight.Color);
            bmp.SetPixel(2, Height - 3, penLight.Color);
            bmp.SetPixel(Width - 3, Height - 3, penLight.Color);

            ///image
            Rectangle rcImage = new Rectangle(2, 2, Width - 4, Height - 4);
            if (Image != null) {
                if (Enabled)
                    g.DrawImage(Image, ButtonImageRect == null ? rcImage : ButtonImageRect.Value);
                else
                    g.DrawImage(imgDisabled, ButtonImageRect == null ? rcImage : ButtonImageRect.Value);
            }
            g.Dispose();
            penDark.Dispose();
            penLight.Dispose();
        }
        /// <summary>
        /// Pressed face: the darker blue palettes and a half-transparent inner ring.
        /// </summary>
        void paint_click() {
            Bitmap bmp = bmpClick;
            Graphics g = Graphics.FromImage(bmp);

            Pen[] colDown = colClick1;
            Pen[] colUp = colClick2;

            Pen penDark = new Pen(Color.DarkGray);
            // Alpha 150: DrawLine blends this over the gradient, but SetPixel below stores it as
            // is, so those four corner pixels stay partly transparent in the bitmap.
            Pen penLight = new Pen(Color.FromArgb(150, 157, 175, 185));

            int colDownCount = (Height - 4) / 2 + 1;
            int colUpCount = (Height - 4) / 2 + ((Height - 4) % 2);
            int row = 2;

            for (int i = 0; i < colDownCount; i++) {
                g.DrawLine(colDown[(int)(colDown.Length * ((float)i / (float)colDownCount))], 2, row, Width - 3, row);
                row++;
            }
            for (int i = 0; i < colUpCount; i++) {
                g.DrawLine(colUp[(int)(colUp.Length * ((float)i / (float)colUpCount))], 2, row, Width - 3, row);
                row++;
            }

            ///ra-border
            g.DrawLine(penLight, 1, 2, 1, Height - 3);
            g.DrawLine(penLight, 2, 1, Width - 3, 1);
            g.DrawLine(penLight, Width - 2, Height - 3, Width - 2, 2);
            g.DrawLine(penLight, 2, Height - 2, Width - 3, Height - 2);
            g.DrawLine(penDark, 0, 1, 0, Height - 2);
            g.DrawLine(penDark, 1, 0, Width - 2, 0);
            g.DrawLine(penDark, Width - 1, Height - 2, Width - 1, 1);
            g.DrawLine(penDark, 1, Height - 1, Width - 2, Height - 1);
            bmp.SetPixel(1, 1, penDark.Color);
            bmp.SetPixel(Width - 2, 1, penDark.Color);
            bmp.SetPixel(1, Height - 2, penDark.Color);
            bmp.SetPixel(Width - 2, Height - 2, penDark.Color);
            bmp.SetPixel(2, 2, penLight.Color);
            bmp.SetPixel(Width - 3, 2, penLight.Color);
            bmp.SetPixel(2, Height - 3, penLight.Color);
            bmp.SetPixel(Width - 3, Height - 3, penLight.Color);

            ///image
            Rectangle rcImage = new Rectangle(2, 2, Width - 4, Height - 4);
            if (Image != null) {
                if (Enabled)
                    g.DrawImage(Image, ButtonImageRect == null ? rcImage : ButtonImageRect.Value);
                else
                    g.DrawImage(imgDisabled, ButtonImageRect == null ? rcImage : ButtonImageRect.Value);
            }
            g.Dispose();
            penDark.Dispose();
            penLight.Dispose();
        }

        /// <summary>
        /// Timer ticks counted since hover began; OnTimerTick resets it to 0 only on a tick that
        /// finds bHover false or the cursor outside.
        /// </summary>
        int tickCounter = 0;
    }
}

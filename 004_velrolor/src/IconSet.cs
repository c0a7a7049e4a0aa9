/*
 * Keeps a process-wide colour choice with RGB values and a progress bar that fills in that colour.
 * IconSet.IconColor is static and shared; ColorProgressBar reads it only through ChangeColor,
 * which its constructor calls. A colour set later reaches an existing bar only when ChangeColor is
 * called again.
 */
using System.Drawing;

namespace velrolor
{
    public class IconSet
    {

        /// <summary>
        /// One value applies to every bar created afterwards; SetIconColor writes this same
        /// property.
        /// </summary>
        public static IconColor IconColor { set; get; }


        public static void SetIconColor(IconColor iconColor)
        {
            IconColor = iconColor;
        }

        /// <summary>
        /// Each colour property builds a new Color from fixed RGB bytes on every read.
        /// </summary>
        public static Color Blue
        {
            get
            {
                return Color.FromArgb(0x3E, 0x9B, 0xD5);
            }
        }
        public static Color Green
        {
            get
            {
                return Color.FromArgb(0xA1, 0xC0, 0x57);
            }
        }
        public static Color Orange
        {
            get
            {
                return Color.FromArgb(0xDE, 0x8D, 0x00);
            }
        }

        public static Color Yellow
        {
            get
            {
                return Color.FromArgb(0xFA, 0xD2, 0x00);
            }
        }

        public static Color White
        {
            get
            {
                return Color.FromArgb(0xFF, 0xFF, 0xFF);
            }
        }
    }

    /// <summary>
    /// For the four handled colours, this bar turns on user painting and fills its progress with a
    /// solid brush.
    /// </summary>
    public class ColorProgressBar : System.Windows.Forms.ProgressBar
    {
        private Brush brush;
        public ColorProgressBar()
        {
            ChangeColor();
            SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Only Blue, Green, Orange and Yellow set a brush; other values, White included, keep the
        /// current one, which is null on a new bar. UserPaint routes drawing through OnPaint.
        /// </summary>
        public void ChangeColor()
        {
            switch (IconSet.IconColor)
            {
                case IconColor.Blue:

                    brush = new SolidBrush(IconSet.Blue);
                    this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
                    break;
                case IconColor.Green:
                    brush = new SolidBrush(IconSet.Green);

                    this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
                    break;
                case IconColor.Orange:
                    brush = new SolidBrush(IconSet.Orange);
                    this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
                    break;
                case IconColor.Yellow:
                    brush = new SolidBrush(IconSet.Yellow);
                    this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
                    break;
            }


        }


        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Without a brand colour there is no brush: the bar paints as usual.
            if (brush == null)
            {
                base.OnPaint(e);
                return;
            }
            Rectangle rec = this.ClientRectangle;
            // Raising a zero Maximum to 1 keeps the ratio below from dividing by zero.
            if (Maximum == 0)
            {
                Maximum = 1;
            }
            // Fill width scales with progress, less 4 pixels of inset: a bar 104 wide at Value 50
            // of 100 gives 48.
            rec.Width = (int)(rec.Width * ((double)Value / (double)Maximum) - 4);
            if (this.Width < 0)
            {
                this.Width = 0;
            }
            // The themed track covers the whole client area when visual styles are available, and
            // the fill is painted over it.
            if (System.Windows.Forms.ProgressBarRenderer.IsSupported)
            {
                System.Windows.Forms.ProgressBarRenderer.DrawHorizontalBar(e.Graphics, this.ClientRectangle);
            }
            rec.Height = rec.Height - 4;
            // The fill starts at (2,2) and is 4 pixels shorter than the client area, which leaves
            // a 2-pixel margin at top and bottom.
            e.Graphics.FillRectangle(brush, 2, 2, rec.Width, rec.Height);
        }
    }
}

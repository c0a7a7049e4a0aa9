/*
 * Wraps one Ampel in a group box whose caption shows either knr or bez, depending on a global
 * flag. Drilldown requests, including those the inner Ampel forwards, are answered with knr. For
 * PDF output, Draw draws the group box frame by hand and then hands the icon to Ampel.Draw.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zendador
{
    public class AmpelKnr : UserControl, Drilldownable
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        internal GroupBox gb;
        public Ampel ampel;
        public string knr;
        public string bez = string.Empty;

        Drilldown dd;

        public AmpelKnr()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            dd = new Drilldown(DRILLDOWN_ITEMS.AMPEL_TITLE, this.gb, this);
        }

        public void GetDrilldownInfo(DRILLDOWN_INFO info)
        {
            // Ampel.GetDrilldownInfo forwards here, so the box and its icon report the same knr.
            info.item_info = this.knr;
        }

        /// <summary>
        /// The caption shows the account number normally and the description under PELRIRO. Both
        /// fields are always kept, since SaveXmlData writes both.
        /// </summary>
        public void SetKnr(string knr)
        {
            if (!@global.bIsREWE)
            {
                this.gb.Text = this.knr = knr;
            }
            else
            {
                this.knr = knr;
            }
        }
        public void SetBez(string bez)
        {
            if (@global.bIsREWE)
            {
                this.gb.Text = this.bez = bez;
            }
            else
            {
                this.bez = bez;
            }
        }

        public void Draw(Graphics g, Rectangle rec, bool bPDF)
        {
            SizeF lblSz = g.MeasureString(gb.Text, @global.RealFont(gb.Font));
            Rectangle r2 = gb.Bounds;
            // A negative inflate trims half the caption height from both the top and the bottom,
            // so the drawn top edge runs through the middle of the caption.
            r2.Inflate(0, -(int)(lblSz.Height / 2));
            r2.Offset(rec.Left, rec.Top);

            // The top line leaves a gap from 10 pixels in, as wide as the caption, and the caption
            // text is drawn into it. Outside PDF mode only the icon is drawn.
            if (bPDF)
            {
                g.DrawLine(Pens.Black, r2.Left, r2.Top, r2.Left, r2.Bottom);
                g.DrawLine(Pens.Black, r2.Left, r2.Bottom, r2.Right, r2.Bottom);
                g.DrawLine(Pens.Black, r2.Right, r2.Bottom, r2.Right, r2.Top);
                g.DrawLine(Pens.Black, r2.Left, r2.Top, r2.Left + 10, r2.Top);
                g.DrawLine(Pens.Black, r2.Left + 10 + lblSz.Width, r2.Top, r2.Right, r2.Top);
                g.DrawString(gb.Text, @global.RealFont(gb.Font), Brushes.Black, new Rectangle(r2.Left + 10, r2.Top - (int)(lblSz.Height / 2), r2.Width - 20, (int)lblSz.Height));
            }

            // ampel's bounds are relative to gb, which the designer places at 0,0, so offsetting
            // by rec is enough to line it up.
            Rectangle r3 = ampel.Bounds;
            r3.Offset(rec.Left, rec.Top);
            ampel.Draw(g, r3, bPDF);
        }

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gb = new System.Windows.Forms.GroupBox();
            this.ampel = new zendador.Ampel();
            this.gb.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb
            // 
            this.gb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb.Controls.Add(this.ampel);
            this.gb.Location = new System.Drawing.Point(0, 0);
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(150, 150);
            this.gb.TabIndex = 0;
            this.gb.TabStop = false;
            // 
            // ampel
            // 
            this.ampel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ampel.BackColor = System.Drawing.Color.Transparent;
            this.ampel.Location = new System.Drawing.Point(6, 19);
            this.ampel.Name = "ampel";
            this.ampel.Size = new System.Drawing.Size(138, 125);
            this.ampel.TabIndex = 0;
            // 
            // AmpelKnr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gb);
            this.Name = "AmpelKnr";
            this.gb.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

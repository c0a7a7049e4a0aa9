/*
 * Draws a traffic-light icon for one decimal value, choosing green, yellow, red or an unset icon
 * by comparing the stored value with the two thresholds gg and gr. SetWert, GetWert and
 * SetVorzeichenUmkehren share the field wert, which holds the value with any sign reversal already
 * applied, so Draw can compare it directly. Draw picks the largest icon that fits, uses the Office
 * or the standard icon set, and prints the value underneath. It serves both the Paint event and
 * PDF output, and drilldown requests are passed to the enclosing AmpelKnr.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zendador
{
	/// <summary>
	/// Summary description for Ampel.
	/// </summary>
	public class Ampel : UserControl, Drilldownable
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
        private IContainer components;
        public int id;
        Drilldown dd;

		public Ampel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            dd = new Drilldown(DRILLDOWN_ITEMS.AMPEL, this, this);
            // Both thresholds start at zero, which takes the gg >= gr branch in Draw: a value of 5
            // or 0 shows green and -5 shows red.
            this.gr = this.gg = 0;
        }

        bool bVorzeichenUmkehren, bVorschau;
        /// <summary>
        /// The flag is only stored here; AmpelnKnr reads it back when asking for a balance and
        /// saves it as ampel_vorschau.
        /// </summary>
        public void SetVorschau(bool bInklStapel)
        {
            this.bVorschau = bInklStapel;
        }
        public bool GetVorschau()
        {
            return this.bVorschau;
        }
        public void SetVorzeichenUmkehren(bool bUmkehren)
        {
            // The stored value is flipped only when the flag actually changes, so repeated calls
            // with the same argument do nothing. Example: SetWert(100) with the flag off stores
            // 100; turning the flag on stores -100, while GetWert still returns 100. The unset
            // marker is never negated, so it stays recognisable.
            if (bVorzeichenUmkehren != bUmkehren && this.wert != decimal.MinValue)
            {
                this.wert = -this.wert;
            }
            bVorzeichenUmkehren = bUmkehren;
        }
        public bool GetVorzeichenUmkehren()
        {
            return bVorzeichenUmkehren;
        }

        /// <summary>
        /// decimal.MinValue marks that no value has been set; Draw then skips the colour rule and
        /// shows a placeholder label.
        /// </summary>
        decimal wert = decimal.MinValue;
        public void SetWert(decimal wert)
        {
            // The reversal is applied on the way in, so wert holds the displayed value that Draw
            // compares against the thresholds.
            if (wert != decimal.MinValue && bVorzeichenUmkehren)
            {
                this.wert = -wert;
            }
            else
            {
                this.wert = wert;
            }
        }
        public decimal GetWert()
        {
            // Undoes the reversal from SetWert and returns the value as it was passed in;
            // AmpelnKnr saves this form.
            if (bVorzeichenUmkehren && wert != decimal.MinValue)
            {
                return -wert;
            }
            else
            {
                return wert;
            }
        }

        public decimal gg { get; set; }
        public decimal gr { get; set; }

        public string knr = string.Empty;

        private void Ampel_Paint(object sender, PaintEventArgs e)
        {
            this.Draw(e.Graphics, new Rectangle(0, 0, Width, Height), false);
        }
        /// <summary>
        /// rec can be any target area, so the same code paints the control itself and a region of a
        /// PDF page; bPDF flattens the icon onto white first.
        /// </summary>
        public void Draw(Graphics g, Rectangle rec, bool bPDF)
        {
            int lbl_height = Font.Height;
            int lbl_padding = 2;
            int lbl_totelheight = lbl_height + 2 * lbl_padding;
            Image img = null;
            bool bDrawLbl = true;
            // Picks the largest icon whose size plus the label block fits into the shorter side.
            // Example: a font height of 13 gives a block of 17, and an 80-pixel side fails 145 but
            // passes 65, so the icon is 48. A side from 16 to 32 gets the 16 icon without a label,
            // and a smaller side draws nothing.
            int size = rec.Width > rec.Height ? rec.Height : rec.Width;

            // if the control is too small, display the icon only and skip the label
            if (size >= 128 + lbl_totelheight) size = 128;
            else if (size >= 48 + lbl_totelheight) size = 48;
            else if (size >= 32 + lbl_totelheight) size = 32;
            else if (size >= 24 + lbl_totelheight) size = 24;
            else if (size >= 16 + lbl_totelheight) size = 16;
            else if (size >= 16) { size = 16; bDrawLbl = false; }
            else return;

            IconColor iconColor = IconSet.IconColor;
            // The Office icons are used for White and for the colours from OfficeBlue to
            // OfficeBlack in the enum's declared order.
            bool bOffice = (iconColor >= IconColor.OfficeBlue && iconColor <= IconColor.OfficeBlack) || iconColor == IconColor.White;

            switch (size)
            {
                // Every size uses the same rule. If gg < gr, lower is better: wert <= gg is green
                // and wert >= gr is red. Otherwise wert >= gg is green and wert <= gr is red, and
                // anything in between is yellow. Example: with gg 10 and gr 20, 8 is green, 15 is
                // yellow and 25 is red. Green is tested first, so it wins when gg equals gr.
                case 16:
                    if (this.wert == decimal.MinValue) img = bOffice ? Properties.Resources.trafficlight_yellow_office16 : Properties.Resources.trafficlight_off16;
                    else if ((gg < this.gr && wert <= gg) || (gg >= this.gr && wert >= gg)) img = bOffice ? Properties.Resources.trafficlight_green_office16 : Properties.Resources.trafficlight_green16;
                    else if ((gg < this.gr && wert >= gr) || (gg >= this.gr && wert <= gr)) img = bOffice ? Properties.Resources.trafficlight_red_office16 : Properties.Resources.trafficlight_red16;
                    else img = bOffice ? Properties.Resources.trafficlight_yellow_office16 : Properties.Resources.trafficlight_yellow16;
                    break;
                case 24:
                    if (this.wert == decimal.MinValue) img = bOffice ? Properties.Resources.trafficlight_off_office24 : Properties.Resources.trafficlight_off24;
                    else if ((gg < this.gr && wert <= gg) || (gg >= this.gr && wert >= gg)) img = bOffice ? Properties.Resources.trafficlight_green_office24 : Properties.Resources.trafficlight_green24;
                    else if ((gg < this.gr && wert >= gr) || (gg >= this.gr && wert <= gr)) img = bOffice ? Properties.Resources.trafficlight_red_office24 : Properties.Resources.trafficlight_red24;
                    else img = bOffice ? Properties.Resources.trafficlight_yellow_office24 : Properties.Resources.trafficlight_yellow24;
                    break;
                case 32:
                    if (this.wert == decimal.MinValue) img = bOffice ? Properties.Resources.trafficlight_off_office32 : Properties.Resources.trafficlight_off32;
                    else if ((gg < this.gr && wert <= gg) || (gg >= this.gr && wert >= gg)) img = bOffice ? Properties.Resources.trafficlight_green_office32 : Properties.Resources.trafficlight_green32;
                    else if ((gg < this.gr && wert >= gr) || (gg >= this.gr && wert <= gr)) img = bOffice ? Properties.Resources.trafficlight_red_office32 : Properties.Resources.trafficlight_red32;
                    else img = bOffice ? Properties.Resources.trafficlight_yellow_office32 : Properties.Resources.trafficlight_yellow32;
                    break;
                case 48:
                    if (this.wert == decimal.MinValue) img = bOffice ? Properties.Resources.trafficlight_off_office48 : Properties.Resources.trafficlight_off48;
                    else if ((gg < this.gr && wert <= gg) || (gg >= this.gr && wert >= gg)) img = bOffice ? Properties.Resources.trafficlight_green_office48 : Properties.Resources.trafficlight_green48;
                    else if ((gg < this.gr && wert >= gr) || (gg >= this.gr && wert <= gr)) img = bOffice ? Properties.Resources.trafficlight_red_office48 : Properties.Resources.trafficlight_red48;
                    else img = bOffice ? Properties.Resources.trafficlight_yellow_office48 : Properties.Resources.trafficlight_yellow48;
                    break;
                case 128:
                    if (this.wert == decimal.MinValue) img = bOffice ? Properties.Resources.trafficlight_off_office128 : Properties.Resources.trafficlight_off128;
                    else if ((gg < this.gr && wert <= gg) || (gg >= this.gr && wert >= gg)) img = bOffice ? Properties.Resources.trafficlight_green_office128 : Properties.Resources.trafficlight_green128;
                    else if ((gg < this.gr && wert >= gr) || (gg >= this.gr && wert <= gr)) img = bOffice ? Properties.Resources.trafficlight_red_office128 : Properties.Resources.trafficlight_red128;
                    else img = bOffice ? Properties.Resources.trafficlight_yellow_office128 : Properties.Resources.trafficlight_yellow128;
                    break;
                // size is always one of the five cases by this point, so this branch does not run.
                default:
                    return;
            }
            if (bPDF)
            {
                // The icon is painted onto a white bitmap of the same size, so transparent areas
                // come out white in the PDF.
                Bitmap bmp = new Bitmap(img.Width, img.Height);
                Graphics tmpg = Graphics.FromImage(bmp);
                Rectangle rec2 = new Rectangle(new Point(), bmp.Size);
                tmpg.FillRectangle(Brushes.White, rec2);
                tmpg.DrawImage(img, rec2);
                img = bmp;
                tmpg.Flush();
                tmpg.Dispose();
            }
            // The icon is centred horizontally, and the icon and label are centred as one block
            // vertically; the label height is subtracted even when no label is drawn.
            g.DrawImage(img, new Rectangle(rec.Left + (rec.Width - size) / 2, rec.Top + (rec.Height - size - lbl_totelheight) / 2, size, size));
            if (bDrawLbl)
            {
                // Uses group separators and two decimals, e.g. 1234.5 becomes 1,234.50 under an
                // English culture.
                string lbl = this.wert == decimal.MinValue ? "<nicht gesetzt>" : this.wert.ToString("###,###,##0.00");
                SizeF lblSz = g.MeasureString(lbl, @global.RealFont(Font));
                g.DrawString(lbl, @global.RealFont(Font), new Pen(Color.Black).Brush, new Point(rec.Left + (rec.Width - (int)lblSz.Width) / 2, rec.Top + (rec.Height - size - lbl_totelheight) / 2 + size + lbl_padding));
            }
        }

        private void Ampel_SizeChanged(object sender, EventArgs e)
        {
            // Repaints so that Draw chooses the icon size again for the new bounds.
            this.Refresh();
        }

        public void GetDrilldownInfo(DRILLDOWN_INFO info)
        {
            // The designer places this control inside the group box of AmpelKnr, so the
            // grandparent is the AmpelKnr that fills in info; with a missing parent, info is left
            // unchanged.
            if (this.Parent == null || this.Parent.Parent == null)
                return;
            if (this.Parent.Parent is AmpelKnr)
            {
                ((AmpelKnr)this.Parent.Parent).GetDrilldownInfo(info);
            }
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
            this.SuspendLayout();
            // 
            // Ampel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "Ampel";
            this.Size = new System.Drawing.Size(120, 122);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Ampel_Paint);
            this.SizeChanged += new System.EventHandler(this.Ampel_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

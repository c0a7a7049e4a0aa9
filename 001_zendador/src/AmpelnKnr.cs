/*
 * A zendador window showing up to six AmpelKnr traffic lights in one panel. The settings of each
 * slot are stored as XML attributes whose names end in the slot index. LoadXmlData creates slots
 * as their attributes appear, and SaveXmlData writes them back, with sign reversal packed into one
 * bit field. The refresh button asks ZendadorProxy.GetSaldo for each slot's value, and DoLinking
 * and panel resizes arrange the slots in one or two rows or columns. DrawIt renders every slot in
 * PDF mode through AmpelKnr.Draw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace zendador
{
    public class AmpelnKnr : zendador_wnd
    {
        private System.Windows.Forms.Panel pnl;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The six slots are fixed; an index in an XML attribute name outside 0 to 5 makes the
        /// array access throw.
        /// </summary>
        public AmpelKnr[] ampeln = new AmpelKnr[6];
        public AmpelnKnr()
            : base(ZENDADOR_CTRLS.AMPEL_KNR, null)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

        }

        public override bool ShowRefreshButton()
        {
            return true;
        }

        public void RefreshAmpel(AmpelKnr ampel, bool bVorschau)
        {
            // The value goes through SetWert, so a slot with sign reversal shows the negated
            // balance.
            decimal val = ZendadorProxy.GetSaldo(ampel.knr, bVorschau);
            ampel.ampel.SetWert(val);
        }
        public override void OnRefreshButtonClick(bool bSendRefreshMessage)
        {
            // Empty slots are skipped, and each slot uses its own preview flag; the timestamp and
            // repaint come before the base handler runs.
            for (int i = 0; i < this.ampeln.Length; i++)
            {
                if (this.ampeln[i] != null)
                {
                    this.RefreshAmpel(this.ampeln[i], this.ampeln[i].ampel.GetVorschau());
                }
            }
            this.SetLastAktualisierung(DateTime.Now);
            this.Refresh();
            base.OnRefreshButtonClick(bSendRefreshMessage);            
        }

        /// <summary>
        /// PELRIRO gets its own property page.
        /// </summary>
        public override WndPropCtrl GetPropCtrl(out bool sizeable, out int unique_id)
        {
            unique_id = 1;
            sizeable = true;
            if (!@global.bIsREWE) return new AmpelnKnr_Prop();
            return new AmpelnKnr_Prop_PELRIRO();
        }

        public override zendador_wnd LoadXmlData(XmlDocument doc, XmlNode data, IZendadorProxy zendadorProxy)
        {
            base.LoadXmlData(doc, data, zendadorProxy);
            // Attributes are handled in document order. A name is matched by its prefix, and the
            // rest is parsed as the slot index, e.g. gwert2 sets gg of slot 2. No prefix is the
            // start of another, so the first match is the intended one.
            foreach (XmlAttribute node in data.Attributes)
            {
                if (node.Name.StartsWith("knr"))
                {
                    int idx = int.Parse(node.Name.Substring("knr".Length));
                    if (this.ampeln[idx] == null)
                    {
                        this.ampeln[idx] = new AmpelKnr();
                    }
                    this.ampeln[idx].SetKnr(node.Value);
                }
                else if (node.Name.StartsWith("swrt"))
                {
                    int idx = int.Parse(node.Name.Substring("swrt".Length));
                    if (this.ampeln[idx] == null)
                    {
                        this.ampeln[idx] = new AmpelKnr();
                    }
                    this.ampeln[idx].SetBez(node.Value);
                }
                else if (node.Name.StartsWith("gwert"))
                {
                    int idx = int.Parse(node.Name.Substring("gwert".Length));
                    if (this.ampeln[idx] == null)
                    {
                        this.ampeln[idx] = new AmpelKnr();
                    }
                    // Parsing uses the current culture, matching the ToString calls in
                    // SaveXmlData.
                    this.ampeln[idx].ampel.gg = decimal.Parse(node.Value);
                }
                else if (node.Name.StartsWith("rwert"))
                {
                    int idx = int.Parse(node.Name.Substring("rwert".Length));
                    if (this.ampeln[idx] == null)
                    {
                        this.ampeln[idx] = new AmpelKnr();
                    }
                    this.ampeln[idx].ampel.gr = decimal.Parse(node.Value);
                }
                else if (node.Name.StartsWith("wert"))
                {
                    int idx = int.Parse(node.Name.Substring("wert".Length));
                    if (this.ampeln[idx] == null)
                    {
                        this.ampeln[idx] = new AmpelKnr();
                    }
                    // SaveXmlData writes the unreversed GetWert value, and the vorz_umkehr_flags
                    // attribute that follows reverses it again through SetVorzeichenUmkehren.
                    this.ampeln[idx].ampel.SetWert(decimal.Parse(node.Value));
                }
                else if (node.Name.StartsWith("ampel_vorschau"))
                {
                    int idx = int.Parse(node.Name.Substring("ampel_vorschau".Length));
                    if (this.ampeln[idx] == null)
                    {
                        this.ampeln[idx] = new AmpelKnr();
                    }
                    this.ampeln[idx].ampel.SetVorschau(bool.Parse(node.Value));
                    // The suffix is appended to the current caption; SaveXmlData writes knr and
                    // swrt before ampel_vorschau, so the caption is already set by then.
                    if (bool.Parse(node.Value))
                        this.ampeln[idx].gb.Text = this.ampeln[idx].gb.Text + Properties.Resources.inklStapel;
                }
                else if (node.Name.CompareTo("aktualisierungsdatum") == 0)
                {
                    // Stored as DateTime ticks, the same form that SaveXmlData writes.
                    this.last_aktualisierung = new DateTime(long.Parse(node.Value));
                }
                else if (node.Name.CompareTo("vorz_umkehr_flags") == 0)
                {
                    // Bit i stands for slot i: 5, binary 101, turns reversal on for slots 0 and 2.
                    // A set bit for an empty slot is ignored, and a clear bit leaves the slot
                    // unchanged. SaveXmlData writes this attribute after the slot attributes, so
                    // the slots exist by then.
                    int val = int.Parse(node.Value);
                    int n = 1;
                    for (int i = 0; i < this.ampeln.Length; i++)
                    {
                        if (this.ampeln[i] != null && (val & n) == n)
                        {
                            this.ampeln[i].ampel.SetVorzeichenUmkehren(true);
                        }
                        n *= 2;
                    }
                }
            }
            return this;
        }

        public override bool SaveXmlData(XmlDocument doc, XmlElement data)
        {
            // Returns false without writing any slot if the base save fails or no definition is
            // set.
            if (!base.SaveXmlData(doc, data))
                return false;
            if (this.definition == null)
                return false;
            for (int i = 0; i < this.ampeln.Length; i++)
            {
                // Writing stops at the first empty slot, so only the slots before it are saved, at
                // the same indices that LoadXmlData reads.
                if (this.ampeln[i] == null)
                    break;
                data.SetAttribute("knr" + i.ToString(), this.ampeln[i].knr);
                data.SetAttribute("swrt" + i.ToString(), this.ampeln[i].bez);
                data.SetAttribute("gwert" + i.ToString(), this.ampeln[i].ampel.gg.ToString());
                data.SetAttribute("rwert" + i.ToString(), this.ampeln[i].ampel.gr.ToString());
                data.SetAttribute("wert" + i.ToString(), this.ampeln[i].ampel.GetWert().ToString());
                data.SetAttribute("ampel_vorschau" + i.ToString(), this.ampeln[i].ampel.GetVorschau().ToString());
            }
            data.SetAttribute("aktualisierungsdatum", this.last_aktualisierung.Ticks.ToString());
            int val = 0;
            int n = 1; // 1, 2, 4, 8 ... (binary)
            // Unlike the loop above, this one covers all six slots, and slot i adds 2 to the power
            // i. Example: reversal on slots 1 and 3 gives 2 + 8 = 10.
            for (int i = 0; i < this.ampeln.Length; i++)
            {
                if (this.ampeln[i] != null && this.ampeln[i].ampel.GetVorzeichenUmkehren())
                {
                    val += n;
                }
                n *= 2;
            }
            data.SetAttribute("vorz_umkehr_flags", val.ToString());

            return true;
        }

        public override void DoLinking(ArrayList linking)
        {
            base.DoLinking(linking);
            // Arranges the slots in the panel once the base linking is done.
            this.SetAmpelLayout();
        }

        public void SetAmpelLayout()
        {
            Control[] ampeln = this.ampeln;
            SetAmpelLayout(ampeln, this.pnl);
        }

        public static void SetAmpelLayout(Control[] ampeln, Panel container)
        {
            // Counts the non-null entries but places ampeln[0] up to ampeln[count-1], so the
            // filled entries must come first. The panel is cleared and then refilled with exactly
            // the placed controls.
            container.Controls.Clear();
            container.SuspendLayout();
            int i = 0;
            for (int j = 0; j < ampeln.Length; j++)
            {
                if (ampeln[j] != null)
                    i++;
            }

            bool bHorMainLayout = container.Width > container.Height;
            // The first row takes 1 of 1 slot, 2 of 2 to 4 slots and 3 of 5 or 6 slots; when the
            // panel is taller than wide, this becomes a column. prozeile is 2 when slots are left
            // for a second line. Example: 5 slots in a 360 by 280 panel give cells of 120 by 140,
            // with slots 3 and 4 at y 140 and x 0 and 120. With no slots the loops do not run, so
            // the zero divisors are never used.
            int drei_in_xrichtung = (i > 4 ? 3 : (i >= 2 ? 2 : i));
            int prozeile = (drei_in_xrichtung < i ? 2 : (i > 0 ? 1 : 0));
            int rest = i - drei_in_xrichtung;

            List<Control> x = new List<Control>();
            if (bHorMainLayout)
            {
                for (int j = 0; j < drei_in_xrichtung; j++)
                {
                    ampeln[j].Location = new Point(container.Width / drei_in_xrichtung * j, 0);
                    ampeln[j].Width = container.Width / drei_in_xrichtung;
                    ampeln[j].Height = container.Height / prozeile;
                    x.Add(ampeln[j]);
                }
            }
            else
            {
                for (int j = 0; j < drei_in_xrichtung; j++)
                {
                    ampeln[j].Location = new Point(0, container.Height / drei_in_xrichtung * j);
                    ampeln[j].Width = container.Width / prozeile;
                    ampeln[j].Height = container.Height / drei_in_xrichtung;
                    x.Add(ampeln[j]);
                }
            }
            // The second line starts halfway across the panel and uses the same cell size, so it
            // stays partly empty when it holds fewer slots than the first.
            if (bHorMainLayout)
            {
                for (int j = 0; j < rest; j++)
                {
                    ampeln[j + drei_in_xrichtung].Location = new Point(container.Width / drei_in_xrichtung * j, container.Height / 2);
                    ampeln[j + drei_in_xrichtung].Width = container.Width / drei_in_xrichtung;
                    ampeln[j + drei_in_xrichtung].Height = container.Height / prozeile;
                    x.Add(ampeln[j + drei_in_xrichtung]);
                }
            }
            else
            {
                for (int j = 0; j < rest; j++)
                {
                    ampeln[j + drei_in_xrichtung].Location = new Point(container.Width / 2, container.Height / drei_in_xrichtung * j);
                    ampeln[j + drei_in_xrichtung].Width = container.Width / prozeile;
                    ampeln[j + drei_in_xrichtung].Height = container.Height / drei_in_xrichtung;
                    x.Add(ampeln[j + drei_in_xrichtung]);
                }
            }
            container.Controls.AddRange(x.ToArray());
            container.ResumeLayout();
        }

        private void pnl_SizeChanged(object sender, EventArgs e)
        {
            // Arranges the slots again whenever the panel is resized.
            this.SetAmpelLayout();
        }

        public override Bitmap ToBitmap(Size sz)
        {
            return null;
        }

        public override void DrawIt(ref Rectangle sz, Graphics g, ref bool bHasMorePages)
        {
            base.DrawIt(ref sz, g, ref bHasMorePages);
            SetTmpSize(sz.Size);

            // Each slot is drawn in PDF mode at its panel bounds, shifted by the origin of the
            // page rectangle, between SetTmpSize and ResetSize.
            for (int i = 0; i < this.ampeln.Length; i++)
            {
                if (this.ampeln[i] != null)
                {
                    Rectangle rec2 = this.ampeln[i].Bounds;
                    rec2.Offset(sz.Left, sz.Top);
                    this.ampeln[i].Draw(g, rec2, true);
                }
            }
            ResetSize();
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
            this.pnl = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnl
            // 
            this.pnl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl.Location = new System.Drawing.Point(3, 36);
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(359, 282);
            this.pnl.TabIndex = 7;
            this.pnl.SizeChanged += new System.EventHandler(this.pnl_SizeChanged);
            // 
            // AmpelnKnr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl);
            this.Name = "AmpelnKnr";
            this.Size = new System.Drawing.Size(365, 321);
            this.Controls.SetChildIndex(this.pnl, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

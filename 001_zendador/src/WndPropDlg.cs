/*
 * Settings dialog for a window: it edits the title and background color that every window has, and
 * embeds the window's own panel from GetPropCtrl below the basic group. The constructor grows the
 * form to fit that panel. A sizeable panel also widens the form and restores a saved location and
 * size keyed by unique_id, and OnFormClosing stores them again. OK writes the title and color to
 * the window, then lets the panel's OnOK decide whether the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace zendador
{
    public class WndPropDlg : Form
    {
        /// <summary>
        /// Gap in pixels around the embedded panel; the form grows by the panel height plus twice
        /// this value.
        /// </summary>
        const int iAbstand = 10;
        zendador_wnd wnd = null;
        ColorDialog backcolordlg = new ColorDialog();
        WndPropCtrl prop_ctrl = null;

        public WndPropDlg()
        {
            InitializeComponent();
        }

        public WndPropDlg(zendador_wnd window)
        {
            InitializeComponent();
            if (global.bIsREWE)
            {
                this.Font = global.reweGlobalFont;
            }
            wnd = window;
            bool sizeable;
            // GetPropCtrl also sets unique_id, which decides whether location and size are
            // persisted for this dialog.
            prop_ctrl = wnd.GetPropCtrl(out sizeable, out unique_id);
            if (prop_ctrl != null)
            {
                // The panel sits just under the basic group. The bottom-anchored buttons move down
                // as Height grows.
                Height += prop_ctrl.Height + 2 * iAbstand;
                prop_ctrl.Location = new Point(gbGrundeinst.Location.X, gbGrundeinst.Location.Y + gbGrundeinst.Height + iAbstand);
                if (sizeable)
                {
                    // A sizeable panel sets the form width to its own width plus the margin the
                    // form keeps around the group, and that size becomes the minimum.
                    Width = prop_ctrl.Width + (Width - gbGrundeinst.Width);
                    MinimumSize = this.Size;
                }
                else
                {
                    // A fixed panel is stretched to the group's width.
                    prop_ctrl.Width = gbGrundeinst.Width;
                }
                prop_ctrl.OnInit(this, window);
                // Places the panel just before OK in the tab order.
                prop_ctrl.TabIndex = btnOK.TabIndex - 1;
                Controls.Add(prop_ctrl);
            }
            if (sizeable)
            {
                prop_ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                FormBorderStyle = FormBorderStyle.Sizable;
                // The current location is the fallback when none has been saved.
                this.Location = global.grundeinstellungen.GetDlgLocation(unique_id.ToString(), Location);
                // A saved size can only enlarge the dialog, because each dimension takes the
                // larger of the computed and the stored value.
                this.Size = new Size(
                    Math.Max(Width, global.grundeinstellungen.GetDlgSize(unique_id.ToString(), Size).Width), 
                    Math.Max(Height, global.grundeinstellungen.GetDlgSize(unique_id.ToString(), Size).Height));
            }
            txtTitle.Text = wnd.title;
            // The color dialog opens on the window's current color.
            pnlColor.BackColor = backcolordlg.Color = window.BackColor;
            // Specific is selected exactly when the window has its own color, and Standard
            // otherwise.
            rbStandart.Checked = !(rbSpecific.Checked = window.specific_backcolor.HasValue);
        }

        #region Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbGrundeinst;
        private zendador.Controls.EFTextBox txtTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlColor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbSpecific;
        private System.Windows.Forms.RadioButton rbStandart;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WndPropDlg));
            this.gbGrundeinst = new System.Windows.Forms.GroupBox();
            this.rbSpecific = new System.Windows.Forms.RadioButton();
            this.rbStandart = new System.Windows.Forms.RadioButton();
            this.pnlColor = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtTitle = new zendador.Controls.EFTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbGrundeinst.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbGrundeinst
            // 
            this.gbGrundeinst.Controls.Add(this.rbSpecific);
            this.gbGrundeinst.Controls.Add(this.rbStandart);
            this.gbGrundeinst.Controls.Add(this.pnlColor);
            this.gbGrundeinst.Controls.Add(this.label2);
            this.gbGrundeinst.Controls.Add(this.txtTitle);
            this.gbGrundeinst.Controls.Add(this.label1);
            this.gbGrundeinst.Location = new System.Drawing.Point(12, 12);
            this.gbGrundeinst.Name = "gbGrundeinst";
            this.gbGrundeinst.Size = new System.Drawing.Size(315, 72);
            this.gbGrundeinst.TabIndex = 0;
            this.gbGrundeinst.TabStop = false;
            this.gbGrundeinst.Text = "Grundeinstellungen";
            // 
            // rbSpecific
            // 
            this.rbSpecific.AutoSize = true;
            this.rbSpecific.Location = new System.Drawing.Point(201, 47);
            this.rbSpecific.Name = "rbSpecific";
            this.rbSpecific.Size = new System.Drawing.Size(76, 17);
            this.rbSpecific.TabIndex = 4;
            this.rbSpecific.TabStop = true;
            this.rbSpecific.Text = "Spezifisch:";
            this.rbSpecific.UseVisualStyleBackColor = true;
            // 
            // rbStandart
            // 
            this.rbStandart.AutoSize = true;
            this.rbStandart.Location = new System.Drawing.Point(130, 47);
            this.rbStandart.Name = "rbStandart";
            this.rbStandart.Size = new System.Drawing.Size(68, 17);
            this.rbStandart.TabIndex = 3;
            this.rbStandart.TabStop = true;
            this.rbStandart.Text = "Standard";
            this.rbStandart.UseVisualStyleBackColor = true;
            // 
            // pnlColor
            // 
            this.pnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlColor.Location = new System.Drawing.Point(289, 45);
            this.pnlColor.Name = "pnlColor";
            this.pnlColor.Size = new System.Drawing.Size(20, 20);
            this.pnlColor.TabIndex = 5;
            this.pnlColor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlColor_MouseDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Hintergrundfarbe:";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(73, 19);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(236, 20);
            this.txtTitle.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Fenstertitel:";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.Location = new System.Drawing.Point(58, 93);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(174, 93);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // WndPropDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(339, 125);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbGrundeinst);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WndPropDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Einstellungen";
            this.Load += new System.EventHandler(this.WndPropDlg_Load);
            this.gbGrundeinst.ResumeLayout(false);
            this.gbGrundeinst.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Title and color are applied before the panel's OnOK runs, so they stay applied even
            // if OnOK returns false and the dialog stays open.
            wnd.lblTitle.Text = txtTitle.Text;
            if (rbStandart.Checked)
            {
                // Standard drops the window's own color and uses the shared control color.
                wnd.specific_backcolor = null;
                wnd.BackColor = global.GetColor(COLOR_ID.CONTROL);
            }
            else if (rbSpecific.Checked)
            {
                wnd.specific_backcolor = null;
                // The swatch color becomes both the displayed background and the window's stored
                // own color.
                wnd.specific_backcolor = wnd.BackColor = pnlColor.BackColor;
            }
            if (prop_ctrl != null) 
            {
                // A false result leaves the dialog open without closing it.
                if (!prop_ctrl.OnOK(wnd))
                {
                    return;
                }
            }
            Close();
        }

        private void pnlColor_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking the swatch selects Specific first. A cancelled color dialog therefore still
            // leaves Specific selected with the previous swatch color.
            rbStandart.Checked = !(rbSpecific.Checked = true);
            if (backcolordlg.ShowDialog() == DialogResult.OK)
            {
                pnlColor.BackColor = backcolordlg.Color;
            }
        }

        /// <summary>
        /// Stays -1 unless GetPropCtrl sets it; only values of 0 or more cause the location and
        /// size to be stored.
        /// </summary>
        int unique_id = -1;
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Location and size are stored on every close, Cancel included.
            if (unique_id >= 0)
            {
                global.grundeinstellungen.SetDlgLocation(unique_id.ToString(), this.Location);
                global.grundeinstellungen.SetDlgSize(unique_id.ToString(), this.Size);
            }
            base.OnFormClosing(e);
        }

        private void WndPropDlg_Load(object sender, EventArgs e)
        {            
            Image img = global::zendador.Properties.Resources.gears;
            // Picks the gear image that matches the icon color set, with green for any other
            // color.
            switch (IconSet.IconColor)
            {
                case IconColor.Blue:
                    img = global::zendador.Properties.Resources.gearwheel_blue;
                    break;
                case IconColor.Orange:
                    img = global::zendador.Properties.Resources.gearwheel_orange;
                    break;
                case IconColor.Yellow:
                    img = global::zendador.Properties.Resources.gearwheel_yellow;
                    break;
                case IconColor.White:
                    img = global::zendador.Properties.Resources.gearwheel_white;
                    break;
                default:
                    img = global::zendador.Properties.Resources.gearwheel_green;
                    break;
            }
            // The chosen image becomes the window icon through its HICON handle.
            Icon = Icon.FromHandle((img as Bitmap).GetHicon());
            pelsaria.DarkMode.DarkMode.SetDarkMode(this);
        }
    }
}

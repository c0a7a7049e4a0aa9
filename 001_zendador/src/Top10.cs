/*
 * A window of type TOP10 that holds only an anchored TreeView placed under the title label. It
 * adds no nodes and overrides none of the base window's refresh, save or load methods.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace zendador
{
	public class Top10 : zendador_wnd
	{
		private System.Windows.Forms.TreeView liste;
        private System.ComponentModel.IContainer components;

		public Top10() : base(ZENDADOR_CTRLS.TOP10,null)
		{
			InitializeComponent();
		}
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		private void InitializeComponent()
		{
            this.liste = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // liste
            // 
            this.liste.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.liste.Location = new System.Drawing.Point(3, 36);
            this.liste.Name = "liste";
            this.liste.Size = new System.Drawing.Size(475, 354);
            this.liste.TabIndex = 1;
            // 
            // Top10
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.liste);
            this.Name = "Top10";
            this.Size = new System.Drawing.Size(481, 393);
            this.Controls.SetChildIndex(this.liste, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
}

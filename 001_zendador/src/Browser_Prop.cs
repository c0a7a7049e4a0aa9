/*
 * Property page for a Browser window that chooses between a fixed start page and reopening the
 * last visited page. OnInit maps the window's startseite onto the two radio buttons and the text
 * box, and OnOK writes the choice back, storing an empty string for the last-visited option.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace zendador
{
	/// <summary>
	/// Zusammenfassung für Browser_Prop.
	/// </summary>
	public class Browser_Prop : zendador.WndPropCtrl
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbUse;
        private System.Windows.Forms.RadioButton rbLastUsed;
        private zendador.Controls.EFTextBox txtHome;

		public Browser_Prop()
		{
			InitializeComponent();
		}

		public override bool OnInit(zendador.WndPropDlg dlg, zendador.zendador_wnd wnd)
		{
			base.OnInit (dlg, wnd);

            // wnd must be a Browser; any other window type makes the cast throw.
            if ( ((Browser)wnd).startseite.Length > 0)
            {
                this.rbUse.Checked = true;
                this.txtHome.Text = ((Browser)wnd).startseite;
            }
            else
            {
                this.rbLastUsed.Checked = true;
            }

			return true;
		}

		public override bool OnOK(zendador.zendador_wnd wnd)
		{
            // A checked fixed-page option with an empty text box also stores an empty string,
            // which the Browser treats the same as the last-visited option.
            if( this.rbUse.Checked )
                ((Browser)wnd).startseite = this.txtHome.Text;
            else
                ((Browser)wnd).startseite = string.Empty;

			return true;
		}
		
		#region Windows Form Designer generated code
        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtHome = new zendador.Controls.EFTextBox();
            this.rbUse = new System.Windows.Forms.RadioButton();
            this.rbLastUsed = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtHome);
            this.groupBox1.Controls.Add(this.rbUse);
            this.groupBox1.Controls.Add(this.rbLastUsed);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(274, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Startseite";
            // 
            // txtHome
            // 
            this.txtHome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHome.Location = new System.Drawing.Point(140, 41);
            this.txtHome.Name = "txtHome";
            this.txtHome.Size = new System.Drawing.Size(128, 20);
            this.txtHome.TabIndex = 2;
            // 
            // rbUse
            // 
            this.rbUse.AutoSize = true;
            this.rbUse.Location = new System.Drawing.Point(6, 42);
            this.rbUse.Name = "rbUse";
            this.rbUse.Size = new System.Drawing.Size(128, 17);
            this.rbUse.TabIndex = 1;
            this.rbUse.TabStop = true;
            this.rbUse.Text = "Folgende Seite laden:";
            this.rbUse.UseVisualStyleBackColor = true;
            this.rbUse.CheckedChanged += new System.EventHandler(this.rbUse_CheckedChanged);
            // 
            // rbLastUsed
            // 
            this.rbLastUsed.AutoSize = true;
            this.rbLastUsed.Location = new System.Drawing.Point(6, 19);
            this.rbLastUsed.Name = "rbLastUsed";
            this.rbLastUsed.Size = new System.Drawing.Size(161, 17);
            this.rbLastUsed.TabIndex = 0;
            this.rbLastUsed.TabStop = true;
            this.rbLastUsed.Text = "Zuletzt geöffnete Seite laden";
            this.rbLastUsed.UseVisualStyleBackColor = true;
            this.rbLastUsed.CheckedChanged += new System.EventHandler(this.rbLastUsed_CheckedChanged);
            // 
            // Browser_Prop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "Browser_Prop";
            this.Size = new System.Drawing.Size(274, 73);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		#endregion

        private void rbUse_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio handlers read rbUse, so whichever one fires, the text box is enabled only
            // while a fixed page is chosen.
            this.txtHome.Enabled = this.rbUse.Checked;
        }

        private void rbLastUsed_CheckedChanged(object sender, EventArgs e)
        {
            this.txtHome.Enabled = this.rbUse.Checked;
        }
    }
}

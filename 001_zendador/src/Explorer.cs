/*
 * Hosts a WebBrowser below an editable combo box that lists the drive roots, as a zendador_wnd
 * panel. Picking a drive, pressing Return in the combo, or the favorites handler navigates the
 * browser. Each completed document writes the browser URL back into the combo as a backslash path.
 * Address-bar visibility comes from the definition's showaddress in SetDefinitionID or from the
 * saved "address" attribute. The saved "website" is restored in LoadXmlData only when the
 * definition's savepath flag is set. On Load a GET_PATH message is sent unless a saved path was
 * applied successfully.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.IO;
using pelsaria.DarkMode;

namespace zendador
{
	/// <summary>
	/// Summary description for Explorer.
	/// </summary>
	public class Explorer : zendador_wnd
	{
		/// <summary>
		/// Browser top as laid out by the designer (50); SetAddresslineVisible compares against it
		/// to tell whether the browser currently sits below the combo.
		/// </summary>
		private int iBrowserInitialY;
		private bool bShowCmbLaufwerk = true;
		/// <summary>
		/// Set only by LoadXmlData from TrySetPath's result.
		/// </summary>
		bool bPathIsSet;

		private System.ComponentModel.IContainer components;
		private zendador.Controls.EFComboBox cmbLaufwerke;
		private System.Windows.Forms.WebBrowser browser;
		private System.Windows.Forms.Timer selTimer;

		public Explorer() 
			: base(ZENDADOR_CTRLS.EXPLORER, new MESSAGING_BASE())
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			iBrowserInitialY = browser.Location.Y;
			DriveInfo[] dis = DriveInfo.GetDrives();
			foreach(DriveInfo di in dis)
				cmbLaufwerke.Items.Add(di.Name);

		}

		public override void OnRefreshButtonClick(bool bSendRefreshMessage)
		{
			base.OnRefreshButtonClick (bSendRefreshMessage);
		}


		private void Explorer_Load(object sender, System.EventArgs e)
		{
			DarkMode.SetDarkMode(this);
			if (!this.bPathIsSet || !((def.VALRITOExplorer)definition).savepath)
			{
				ZENDADOR_MSG.Send(ZENDADOR_MSGS.GET_PATH, fti);
			}
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            browser.Url = new UriBuilder(cmbLaufwerke.Text).Uri;
        }

		private void SetAddresslineVisible(bool bVisible)
		{
			this.cmbLaufwerke.Visible = this.bShowCmbLaufwerk = bVisible;
			if (bVisible)
			{
				// Showing moves the browser back to iBrowserInitialY and shrinks it by the gap to
				// the combo top; hiding moves it up to the combo top and grows it by the same
				// amount. With the designer values 50 and 26 the shift is 24 pixels. The position
				// checks keep repeated calls with the same flag from resizing twice.
				if (this.browser.Location.Y != this.iBrowserInitialY)
				{
					this.browser.Size = new Size(this.browser.Width, this.browser.Height - (this.iBrowserInitialY - this.cmbLaufwerke.Location.Y));					
				}
				this.browser.Location = new Point(this.browser.Location.X, this.iBrowserInitialY);
				
			}
			else
			{
				if (this.browser.Location.Y == this.iBrowserInitialY)
				{
					this.browser.Size = new Size(this.browser.Width, this.browser.Height + (this.iBrowserInitialY - this.cmbLaufwerke.Location.Y));
				}
				this.browser.Location = new Point(this.browser.Location.X, this.cmbLaufwerke.Location.Y);
			}
		}

		public bool TrySetPath(string path)
		{
            // The current URL is kept so a failed path can put the browser back where it was.
            System.Uri uri = browser.Url;
            try
			{
				// Backslashes become slashes and a trailing slash is added, so C:\Temp becomes
				// C:/Temp/ before it is given to UriBuilder.
				path = path.Replace('\\', '/');
				if (!path.EndsWith("/")) path += "/";

				browser.Url = new UriBuilder(path).Uri;
				return true;
			}
			catch{}

			// Reached only when the conversion or assignment threw; the earlier URL is restored
			// and false reported.
			browser.Url = uri;
			return false;
		}

		private void cmbLaufwerke_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				TrySetPath(this.cmbLaufwerke.Text);
			}
		}

		private void SetCmbLaufwerkText(string path)
		{
			if (path.StartsWith("file:///")) 
				path = path.Substring("file:///".Length);
			path = path.Replace('/', '\\');
			this.cmbLaufwerke.Text = path;
		}

		private void browser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
            SetCmbLaufwerkText(((WebBrowser)sender).Url.ToString());
        }

		private void cmbLaufwerke_Enter(object sender, System.EventArgs e)
		{
			selTimer.Start();
		}

		private void selTimer_Tick(object sender, System.EventArgs e)
		{
			// Stopping first keeps it to a single SelectAll per focus entry, one interval after
			// the combo is entered.
			selTimer.Stop();
			cmbLaufwerke.SelectAll();
		}

		#region persistence
		public override bool SaveXmlData(XmlDocument doc, XmlElement data)
		{
			if (!base.SaveXmlData (doc, data))
			{
				return false;
			}
			// Written as -1 or 0; LoadXmlData treats any nonzero value as visible.
			data.SetAttribute("address", this.bShowCmbLaufwerk ? "-1" : "0");
			if (((def.VALRITOExplorer)definition).savepath)
			{
                // Falls back to the combo text when the browser has no URL yet.
                if (browser != null && browser.Url != null)
                    data.SetAttribute("website", browser.Url.ToString());
                else data.SetAttribute("website", cmbLaufwerke.Text);
            }
			return true;
		}

		public override zendador_wnd LoadXmlData(XmlDocument doc, XmlNode data, IZendadorProxy zendadorProxy)
		{
			base.LoadXmlData(doc, data, zendadorProxy);
			foreach (XmlAttribute a in data.Attributes)
				if (a.Name.CompareTo("address") == 0)
					this.SetAddresslineVisible(int.Parse(a.Value) != 0);
				else if (a.Name.CompareTo("website") == 0 && ((def.VALRITOExplorer)definition).savepath) 
				{
					SetCmbLaufwerkText(a.Value);
					this.bPathIsSet = TrySetPath(a.Value);
				}
			return this;
		}

		#endregion

		public override void SetDefinitionID(int fibu_id)
		{
			base.SetDefinitionID (fibu_id);
			SetAddresslineVisible(((def.VALRITOExplorer)definition).showaddress);
		}

		public override void OnDragAndDrop()
		{
			// The browser is hidden for the whole drag-and-drop and shown again by
			// OnEndDragAndDrop.
			browser.Visible = false;
		}

		public override void OnEndDragAndDrop()
		{
			browser.Visible = true;
		}

		private void btnFavoriten_Click(object sender, System.EventArgs e)
		{
			TrySetPath(Environment.GetFolderPath(Environment.SpecialFolder.Favorites));
		}
        #region Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            this.cmbLaufwerke = new zendador.Controls.EFComboBox();
            this.browser = new System.Windows.Forms.WebBrowser();
            this.selTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // cmbLaufwerke
            // 
            this.cmbLaufwerke.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbLaufwerke.FormattingEnabled = true;
            this.cmbLaufwerke.Location = new System.Drawing.Point(3, 26);
            this.cmbLaufwerke.Name = "cmbLaufwerke";
            this.cmbLaufwerke.Size = new System.Drawing.Size(592, 21);
            this.cmbLaufwerke.TabIndex = 0;
            this.cmbLaufwerke.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.cmbLaufwerke.Enter += new System.EventHandler(this.cmbLaufwerke_Enter);
            this.cmbLaufwerke.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbLaufwerke_KeyDown);
            // 
            // browser
            // 
            this.browser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.browser.Location = new System.Drawing.Point(3, 50);
            this.browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.browser.Name = "browser";
            this.browser.ScriptErrorsSuppressed = true;
            this.browser.Size = new System.Drawing.Size(592, 368);
            this.browser.TabIndex = 1;
            this.browser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.browser_DocumentCompleted);
            // 
            // selTimer
            // 
            this.selTimer.Tick += new System.EventHandler(this.selTimer_Tick);
            // 
            // Explorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.browser);
            this.Controls.Add(this.cmbLaufwerke);
            this.Name = "Explorer";
            this.Size = new System.Drawing.Size(598, 421);
            this.Load += new System.EventHandler(this.Explorer_Load);
            this.Controls.SetChildIndex(this.cmbLaufwerke, 0);
            this.Controls.SetChildIndex(this.browser, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}

/*
 * Hosts a WebView2 browser inside a zendador window, with an address box and back, forward,
 * refresh, home and go buttons. The constructor sets the web view's data folder, picks button
 * icons by the current icon color and may open a given page. Every navigation goes through SetURL.
 * LoadXmlData only reads the saved address and the optional fixed start page from the window's XML
 * node, and DoLinking, called later, performs the first navigation. WebView2 events keep the
 * address box and the back and forward buttons in step with the page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace zendador
{
	/// <summary>
	/// Zusammenfassung für Browser.
	/// </summary>
	public class Browser : zendador_wnd
	{
		#region Steuerelementvariablen
		private System.ComponentModel.IContainer components;
		private zendador.Controls.EFTextBox txtWebAddress;
		private XPButton btnGotoAddress;
		private XPButton btnPrev;
		private XPButton btnNext;
		private XPButton btnRefresh;
		private XPButton btnHome;
		private System.Windows.Forms.Timer timerSelect;
		private Microsoft.Web.WebView2.WinForms.WebView2 webView;
		#endregion

		#region Variablendeklarationen
		/// <summary>
		/// Fixed start page, also read and written by Browser_Prop; an empty string means the
		/// address saved in the XML is reopened instead (see DoLinking).
		/// </summary>
		public string startseite = string.Empty;
		/// <summary>
		/// Address read from the saved XML; DoLinking uses it only when no start page is set.
		/// </summary>
		private string xmlLastUrl = string.Empty;
		#endregion

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		public Browser(string startpage)
			: base(ZENDADOR_CTRLS.BROWSER, null)
		{
			// Der Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
			// CreationProperties must be set before the WebView2 core is created, which setting
			// Source in SetURL triggers, so this has to come before any navigation; browser data
			// goes into the user's temp folder.
			webView.CreationProperties = new CoreWebView2CreationProperties()
			{
				UserDataFolder = System.IO.Path.GetTempPath()
			};

			// One shared 16x16 image area, 6 pixels from the left and 2 from the top, for all five
			// buttons.
			btnGotoAddress.ButtonImageRect = btnPrev.ButtonImageRect = btnNext.ButtonImageRect = btnRefresh.ButtonImageRect = btnHome.ButtonImageRect = new Rectangle( 6, 2, 16, 16 );
			btnGotoAddress.SetButtonImage(zendador.Properties.Resources.arrow_right_green);
			btnPrev.SetButtonImage(zendador.Properties.Resources.arrow_left_blue);
			btnNext.SetButtonImage(zendador.Properties.Resources.arrow_right_blue);
			btnRefresh.SetButtonImage(zendador.Properties.Resources.refresh);
			btnHome.SetButtonImage(zendador.Properties.Resources.home);

			// Picks the icons by the configured color; any other color value gets the green set,
			// and only White uses white arrows for back and forward.
			switch (IconSet.IconColor)
			{
				case IconColor.Blue:
					btnGotoAddress.SetButtonImage(zendador.Properties.Resources.window_earth_blue);
					btnPrev.SetButtonImage(zendador.Properties.Resources.arrow_left);
					btnNext.SetButtonImage(zendador.Properties.Resources.arrow_right);
					btnRefresh.SetButtonImage(zendador.Properties.Resources.refresh_blue);
					btnHome.SetButtonImage(zendador.Properties.Resources.home_blue);
					break;
				case IconColor.Orange:
					btnGotoAddress.SetButtonImage(zendador.Properties.Resources.window_earth_orange);
					btnPrev.SetButtonImage(zendador.Properties.Resources.arrow_left);
					btnNext.SetButtonImage(zendador.Properties.Resources.arrow_right);
					btnRefresh.SetButtonImage(zendador.Properties.Resources.refresh_orange);
					btnHome.SetButtonImage(zendador.Properties.Resources.home_orange);
					break;
				case IconColor.Yellow:
					btnGotoAddress.SetButtonImage(zendador.Properties.Resources.window_earth_yellow);
					btnPrev.SetButtonImage(zendador.Properties.Resources.arrow_left);
					btnNext.SetButtonImage(zendador.Properties.Resources.arrow_right);
					btnRefresh.SetButtonImage(zendador.Properties.Resources.refresh_yellow);
					btnHome.SetButtonImage(zendador.Properties.Resources.home_yellow);
					break;
				case IconColor.White:
					btnGotoAddress.SetButtonImage(zendador.Properties.Resources.window_earth_white);
					btnPrev.SetButtonImage(zendador.Properties.Resources.arrow_left_white);
					btnNext.SetButtonImage(zendador.Properties.Resources.arrow_right_white);
					btnRefresh.SetButtonImage(zendador.Properties.Resources.refresh_white);
					btnHome.SetButtonImage(zendador.Properties.Resources.home_white);
					break;
				default:
					btnGotoAddress.SetButtonImage(zendador.Properties.Resources.window_earth_green);
					btnPrev.SetButtonImage(zendador.Properties.Resources.arrow_left);
					btnNext.SetButtonImage(zendador.Properties.Resources.arrow_right);
					btnRefresh.SetButtonImage(zendador.Properties.Resources.refresh_green);
					btnHome.SetButtonImage(zendador.Properties.Resources.home_green);
					break;
			}
			lblTitle.Visible = false;

			// A null startpage throws here; an empty one leaves the view blank until DoLinking
			// navigates.
			if (startpage.Length > 0)
			{
				this.SetURL(startpage);
			}

			// Brings the back and forward buttons in line with the view's history at start; the
			// same call follows every completed navigation.
			this.FwdBackChanged(null, null);
		}

		private void FwdBackChanged(object sender, EventArgs args)
		{
			btnPrev.Enabled = webView.CanGoBack;
			btnNext.Enabled = webView.CanGoForward;
		}

		/// <summary>
		/// Nach Eingabe einer URL kann diese Funktion aufgerufen werden.
		/// Es wird eine neue Internetseite geöffnet.
		/// </summary>
		/// <param name="url">URL bzw URI als String</param>
		public void SetURL( string url )
		{
			try
			{
				webView.Source = new UriBuilder( url ).Uri;
			}
			catch
			{
			}
		}

		private void btnGotoAddress_Click(object sender, System.EventArgs e)
		{
			SetURL(txtWebAddress.Text);
		}

		private void btnPrev_Click(object sender, System.EventArgs e)
		{
			webView.GoBack();
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			webView.GoForward();
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			// Reload is skipped until CoreWebView2 has been created.
			if (this.webView.CoreWebView2 != null)
				this.webView.Reload();
		}

		private void btnHome_Click(object sender, System.EventArgs e)
		{
			// The window's own start page wins; with none set, the global start page from the
			// basic settings is used.
			this.SetURL(startseite.Length > 0 ? startseite : global.grundeinstellungen.sStartseite);
		}

		private void txtWebAddress_Enter(object sender, System.EventArgs e)
		{
			// Select-all is deferred to the timer's first tick instead of running inside the Enter
			// event itself.
			timerSelect.Start();
		}

		private void txtWebAddress_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return in the address box acts like the go button.
			if( e.KeyCode == Keys.Return )
			{
				this.btnGotoAddress_Click( null, null );
			}
		}
		
		#region IBCPITWnd Member
		/// <summary>
		/// Diese Funktion wird zur initialisierung der Klasse aufgerufen
		/// Es wird das XML-Doc, des node (aus welchem die Wertegeholt werden sollen),
		/// und die zendadorProxy übergeben.
		/// </summary>
		/// <param name="doc">Das XML-Document-Objekt welches die Daten Enthält</param>
		/// <param name="data">Der Knoten im Document aus dem die Daten des Fensters kommen sollen</param>
		/// <param name="zendadorProxy">Die Verbindung zum MainFrame</param>
		/// <returns>Das Fenster selbst</returns>
		public override zendador_wnd LoadXmlData(XmlDocument doc, XmlNode data, IZendadorProxy zendadorProxy)
		{
			base.LoadXmlData(doc, data, zendadorProxy);
			// Only the website and startseite attributes are read; others are ignored, and a
			// repeated name keeps the last value. No navigation happens here.
			foreach (XmlAttribute prptys in data.Attributes)
			{
				if (prptys.Name.CompareTo(zendador.XmlConstText.website) == 0)
				{
					this.xmlLastUrl = prptys.Value;
				}
				if (prptys.Name.CompareTo(zendador.XmlConstText.startseite) == 0)
				{
					this.startseite = prptys.Value;
				}
			}
			
			return this;
		}

		/// <summary>
		/// Diese Funktion wird vom MainFrame aufgerufen, wenn das Fenster gespeichert
		/// werden soll.
		/// </summary>
		/// <param name="doc">Das Document-Objekt im welches geschrieben werden soll</param>
		/// <param name="data">Der Knoten auf welchem gearbeitet wird</param>
		public override bool SaveXmlData(XmlDocument doc, XmlElement data)
		{
			if( !base.SaveXmlData( doc, data ) )
				return false;

			// Source is null before anything was loaded; the website attribute is then left out,
			// while startseite is always written, possibly empty.
			if (this.webView != null && this.webView.Source != null )
			{
				data.SetAttribute(zendador.XmlConstText.website, this.webView.Source.ToString());
			}

			data.SetAttribute(zendador.XmlConstText.startseite, this.startseite);

			return true;
		}

		public override void DoLinking(System.Collections.ArrayList linking)
		{
			base.DoLinking (linking);

			// Runs after linking: a set start page is loaded, otherwise the address written by
			// SaveXmlData, so a window without a start page reopens where it was left.
			this.SetURL(this.startseite.Length > 0 ? this.startseite : this.xmlLastUrl);
		}

		private void timerSelect_Tick(object sender, System.EventArgs e)
		{
			// Stopping first makes the timer fire once per Enter.
			timerSelect.Stop();
			txtWebAddress.SelectAll();
		}

		/// <summary>
		/// SetDefinitionID - Benutzereinstellungen laden
		/// </summary>
		/// <param name="fibu_id">Id auf die Benutzereinstellungen</param>
		public override void SetDefinitionID(int fibu_id)
		{
			base.SetDefinitionID(fibu_id);

			// After the base call, definition must be a VALRITOBrowser, otherwise this dereference
			// throws.
			bool show_address = (definition as zendador.def.VALRITOBrowser).showaddress;

			// Only the address box and the go, home and refresh buttons are hidden; back and
			// forward stay visible.
			txtWebAddress.Visible = show_address;
			this.btnGotoAddress.Visible = show_address;
			this.btnHome.Visible = show_address;
			this.btnRefresh.Visible = show_address;

			if (!show_address)
			{
				// Without an address bar, this local path is passed to SetURL.
				SetURL("C:\\");
			}
		}

		public override void OnDragAndDrop()
		{
			// The web view stays hidden for the whole drag and is shown again in OnEndDragAndDrop,
			// so the two calls pair up.
			this.webView.Visible = false;
		}

		public override void OnEndDragAndDrop()
		{
			this.webView.Visible = true;
		}
		#endregion

		public override WndPropCtrl GetPropCtrl(out bool sizeable, out int unique_id)
		{
			// The property page is not sizeable and has id -1, and each call creates a new
			// Browser_Prop.
			unique_id = -1;
			sizeable = false;
			return new Browser_Prop();
		}

		private void webView_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
		{
			// Copies the final address into the box and refreshes the back and forward state once
			// loading ends.
			txtWebAddress.Text = webView.Source.ToString();
			FwdBackChanged(null, null);
		}

		private void webView_SourceChanged(object sender, CoreWebView2SourceChangedEventArgs e)
		{
			// Updates the box as soon as the source changes, before the navigation completes.
			txtWebAddress.Text = webView.Source.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					// components owns timerSelect, so disposing it also releases the timer.
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtWebAddress = new zendador.Controls.EFTextBox();
            this.btnHome = new XPButton();
            this.btnRefresh = new XPButton();
            this.btnNext = new XPButton();
            this.btnGotoAddress = new XPButton();
            this.btnPrev = new XPButton();
            this.timerSelect = new System.Windows.Forms.Timer(this.components);
            this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            ((System.ComponentModel.ISupportInitialize)(this.webView)).BeginInit();
            this.SuspendLayout();
            // 
            // txtWebAddress
            // 
            this.txtWebAddress.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtWebAddress.Location = new System.Drawing.Point(124, 1);
            this.txtWebAddress.Name = "txtWebAddress";
            this.txtWebAddress.Size = new System.Drawing.Size(561, 20);
            this.txtWebAddress.TabIndex = 9;
            this.txtWebAddress.Enter += new System.EventHandler(this.txtWebAddress_Enter);
            this.txtWebAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtWebAddress_KeyDown);
            // 
            // btnHome
            // 
            this.btnHome.BackColor = System.Drawing.Color.Transparent;
            this.btnHome.Location = new System.Drawing.Point(63, 1);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(28, 19);
            this.btnHome.TabIndex = 14;
            this.btnHome.Text = "Zur Startseite wechseln";
            this.btnHome.UseVisualStyleBackColor = false;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.Location = new System.Drawing.Point(93, 1);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(28, 19);
            this.btnRefresh.TabIndex = 13;
            this.btnRefresh.Text = "Seite aktualisieren";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Enabled = false;
            this.btnNext.Location = new System.Drawing.Point(33, 1);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(28, 19);
            this.btnNext.TabIndex = 12;
            this.btnNext.Text = "Vorwärts navigieren";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnGotoAddress
            // 
            this.btnGotoAddress.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btnGotoAddress.BackColor = System.Drawing.Color.Transparent;
            this.btnGotoAddress.Location = new System.Drawing.Point(685, 1);
            this.btnGotoAddress.Name = "btnGotoAddress";
            this.btnGotoAddress.Size = new System.Drawing.Size(28, 18);
            this.btnGotoAddress.TabIndex = 10;
            this.btnGotoAddress.Text = "Auf die angegebene Seite wechseln";
            this.btnGotoAddress.UseVisualStyleBackColor = false;
            this.btnGotoAddress.Click += new System.EventHandler(this.btnGotoAddress_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.BackColor = System.Drawing.Color.Transparent;
            this.btnPrev.Enabled = false;
            this.btnPrev.Location = new System.Drawing.Point(3, 1);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(28, 19);
            this.btnPrev.TabIndex = 11;
            this.btnPrev.Text = "Rückwärts navigieren";
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // timerSelect
            // 
            this.timerSelect.Tick += new System.EventHandler(this.timerSelect_Tick);
            // 
            // webView
            // 
            this.webView.AllowExternalDrop = false;
            this.webView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.webView.CreationProperties = null;
            this.webView.DefaultBackgroundColor = System.Drawing.Color.White;
            this.webView.Location = new System.Drawing.Point(0, 27);
            this.webView.Name = "webView";
            this.webView.Size = new System.Drawing.Size(787, 516);
            this.webView.TabIndex = 15;
            this.webView.ZoomFactor = 1D;
            this.webView.NavigationCompleted += new EventHandler<CoreWebView2NavigationCompletedEventArgs>(this.webView_NavigationCompleted);
            this.webView.SourceChanged += new EventHandler<CoreWebView2SourceChangedEventArgs>(this.webView_SourceChanged);
            // 
            // Browser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.webView);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnGotoAddress);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.txtWebAddress);
            this.Name = "Browser";
            this.Size = new System.Drawing.Size(789, 543);
            this.Controls.SetChildIndex(this.txtWebAddress, 0);
            this.Controls.SetChildIndex(this.btnPrev, 0);
            this.Controls.SetChildIndex(this.btnGotoAddress, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.btnNext, 0);
            this.Controls.SetChildIndex(this.btnRefresh, 0);
            this.Controls.SetChildIndex(this.btnHome, 0);
            this.Controls.SetChildIndex(this.webView, 0);
            ((System.ComponentModel.ISupportInitialize)(this.webView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}

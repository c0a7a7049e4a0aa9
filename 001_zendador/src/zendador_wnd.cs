/*
 * Base class for the dashboard windows. CreateById picks the concrete subclass from a numeric
 * type. CreateFromXml and LoadXmlData rebuild a window from the attributes and the data child node
 * that SaveToXml and SaveXmlData write. SetDefinitionID looks up a definition by id, and that
 * definition decides whether the refresh-date label is shown and whether DoLinking refreshes at
 * once. Every instance joins the static windows list on construction and leaves it when disposed.
 * PDF export, printing and print preview all call DrawIt for the header and then draw a bitmap of
 * the control into the rectangle left below it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.Drawing.Printing;

namespace zendador
{
	public class zendador_wnd : ZendadorControl
	{
		/// <summary>
		/// Refresh object passed to two of the constructors; when present, SetDefinitionID writes
		/// the definition id and this window's id into it.
		/// </summary>
		public MESSAGING_BASE fti;
		public zendador.def.VALRITOXmlDefinition definition;
		public int id;
		/// <summary>
		/// DateTime.MinValue means no refresh has happened; SetLastAktualisierung then stores the
		/// value but leaves the label text alone. The value is persisted as ticks.
		/// </summary>
		public DateTime last_aktualisierung = DateTime.MinValue;
		/// <summary>
		/// When set, the BackColorChanged handler forces BackColor back to this value; it is saved
		/// as an ARGB integer.
		/// </summary>
		public System.Nullable<Color>  specific_backcolor;
		/// <summary>
		/// Each constructor takes the current value and increments it, so ids start at 1 and rise
		/// once per instance within the process.
		/// </summary>
		private static int iNextId =1;
		/// <summary>
		/// Every constructed window is added here and removed again by OnDisposed.
		/// </summary>
		public static ArrayList windows = new ArrayList();
		/// <summary>
		/// The graphics object is created lazily from the 1x1 bitmap and is used only to measure
		/// the date text in SetLastAktualisierung.
		/// </summary>
		private Graphics gfx;
		private Bitmap bmp = new Bitmap(1,1);
		public System.Windows.Forms.Label lblTitle;
		/// <summary>
		/// Base title without the bracketed suffix; lblTitle_TextChanged copies label edits into it
		/// except while AddWindowTitle is running.
		/// </summary>
		public string title = "";
		private Drilldown ddTitle;
		private Drilldown ddAktualisierung;

		public ZENDADOR_CTRLS type;
		/// <summary>
		/// Suffix shown in brackets after the title. While bAdding is true, title changes are not
		/// copied back into the title field.
		/// </summary>
		private string adding = "";
		private bool bAdding = false;
		private System.Windows.Forms.Label lblAktualisierung;
		/// <summary>
		/// Size.Empty means no temporary size from SetTmpSize is active.
		/// </summary>
		private System.Drawing.Size prevSize = System.Drawing.Size.Empty;
		/// <summary>
		/// Margins in millimetres, stored by ExportPDF, Print and PrintPreview so OnPrintPage can
		/// read them later.
		/// </summary>
		private int iLinksMM;
		private int iRechtsMM;
		private int iTopMM;
		private int iBottomMM;
		private PaperSize PaperSize;

		public static zendador_wnd CreateById(ZENDADOR_CTRLS id, bool bDropped)
		{
			// BROWSER receives the configured start page only for a dropped window. Any value
			// without a case, BASE included, shows an error and throws.
			switch(id)
			{
				case ZENDADOR_CTRLS.KALENDER:
				{
					return new Kalender();
				}
				case ZENDADOR_CTRLS.NOTIZBLOCK:
				{
					return  new Notizblock();
				}
				case ZENDADOR_CTRLS.TABLE:
				{
					return  new Table();
				}
				case ZENDADOR_CTRLS.TOP10:
				{
					return  new Top10();
				}
				case ZENDADOR_CTRLS.BROWSER:
				{
					return  new Browser(bDropped ? global.grundeinstellungen.sStartseite : string.Empty);
				}
				case ZENDADOR_CTRLS.EXPLORER:
				{
					return  new Explorer();
				}
				case ZENDADOR_CTRLS.SCHWELLWERTE:
				{
					return  new Schwellwerte();
				}
				case ZENDADOR_CTRLS.AMPEL_KNR:
				{
					return  new AmpelnKnr();
				}
				case ZENDADOR_CTRLS.EXTERN_TABLE:
				{
					return  new ExternTable();
				}
				case ZENDADOR_CTRLS.EXTERN_AMPELN:
				{
					return  new ExternAmpeln();
				}
				case ZENDADOR_CTRLS.TOP10TABLE:
				{
					return  new Top10Table();
				}
			}
			// The message carries both the numeric value and the enum name, so out-of-range
			// numbers can still be identified.
			Exception exc = new Exception("Unzulässiger Controltyp: " + ((int) id).ToString() + " - " + id.ToString());
			global.ShowZendaDorErrMsg(exc.ToString());
			throw exc;
		}

		public void SetLastAktualisierung(DateTime date)
		{
			last_aktualisierung = date;
			// The label gets the date and time when that fits the control width, and the date
			// alone otherwise.
			if (date != DateTime.MinValue)
			{
				string s = "Aktualisiert am " + date.ToShortDateString() + " um " + date.ToLongTimeString() + " Uhr";
				if (gfx == null)
				{
					gfx = Graphics.FromImage(bmp);
				}
				// Measured with the label's real font, so the width check matches what the label
				// will show.
				SizeF size = gfx.MeasureString(s, global.RealFont(lblAktualisierung.Font));
				if (size.Width > this.Width)
				{
					s = "Aktualisiert am " + date.ToShortDateString();
				}
				lblAktualisierung.Text = s;
			}
		}

		//
		// load control-specific xml-data
		//
		public virtual zendador_wnd LoadXmlData(XmlDocument doc, XmlNode data, IZendadorProxy zendadorProxy)
		{
			// The proxy is set before any attributes are read. A non-numeric fibuid or
			// aktualisierungsdatum makes Parse throw. The method returns this so that
			// CreateFromXml can chain it.
			this.ZendadorProxy = zendadorProxy;
			foreach(XmlAttribute a in data.Attributes)
			{
				if (a.Name.CompareTo("fibuid") == 0)
				{
					int id = int.Parse(a.Value);
					SetDefinitionID(id);
				}
				else if (a.Name.CompareTo("aktualisierungsdatum") == 0)
				{
					// Ticks as written by SaveXmlData.
					last_aktualisierung = new DateTime(long.Parse(a.Value));
				}
			}
			return this;
		}

		//
		// save control-specific xml-data
		//
		public virtual bool SaveXmlData(XmlDocument doc, XmlElement data)
		{
			// Without a definition nothing is written, and SaveToXml then skips the data element
			// and returns false.
			if (definition == null)
			{
				return false;
			}
			data.SetAttribute("fibuid", definition.fibu_id.ToString());
			data.SetAttribute("aktualisierungsdatum", last_aktualisierung.Ticks.ToString());
			return true;
		}

		//
		// do linking to the valrito
		//
		public virtual void DoLinking(ArrayList linking)
		{
			// Reads definition, so a definition must have been found by SetDefinitionID first.
			// With auto_refresh on, the refresh runs without posting the refreshed message.
			if (definition.show_last_refresh)
			{
				SetLastAktualisierung(last_aktualisierung);
			}
			if (definition.auto_refresh)
			{
				OnRefreshButtonClick(false);
			}
		}

		//
		// set definition ID and initialize
		//
		public virtual void SetDefinitionID(int fibu_id)
		{
			if (fti != null)
			{
				fti.fibu_id = fibu_id;
				fti.wnd_id = id;
			}

			// An unknown id leaves definition null, and the date label keeps its previous
			// visibility.
			definition = global.definitions.GetByFibuID(fibu_id);
			if (definition == null)
			{
				return;
			}
			// This only switches the label on; it is never hidden here.
			if (definition.show_last_refresh)
			{
				lblAktualisierung.Visible = true;
			}
		}

		//
		// control-dependant functions
		//
		public virtual bool ShowRefreshButton()
		{
			return false;
		}
		public virtual void OnRefreshButtonClick(bool bSendRefreshMessage)
		{
			// The base class only posts the refreshed message. Subclasses override this to do the
			// actual reload.
			if (bSendRefreshMessage)
			{
				ZENDADOR_MSG.Post(ZENDADOR_MSGS.CTRL_REFRESHED, 0);
			}
		}
		public virtual void OnDragAndDrop()
		{
		}
		public virtual void OnEndDragAndDrop()
		{
		}
		public virtual WndPropCtrl GetPropCtrl(out bool sizeable, out int unique_id)
		{
			// Defaults: no property control, not sizeable, id -1.
			unique_id = -1;
			sizeable = false;
			return null;
		}
		public virtual void OnSetFullScreen()
		{
		}
		public virtual void OnClosingFullScreen()
		{
		}
		public virtual void OnPropertiesChanged()
		{
		}
		public virtual void GetDrilldownInfo(DRILLDOWN_INFO info)
		{
			// Relies on definition being set.
			info.fibu_id = definition.fibu_id;
			info.valrito_id = definition.valrito_id;
			info.wnd_id = this.id;
			info.titel = lblTitle.Text;
			info.aktualisierung = lblAktualisierung.Text;
		}

		public zendador_wnd()
		{
			// The three constructors differ only in which of type, refresh object and proxy they
			// set; the registration steps are the same in each.
			this.Visible = global.GetVisibility();
			id = iNextId++;
			type = ZENDADOR_CTRLS.BASE;
			InitializeComponent();
			// Registration happens in the constructor and removal happens in OnDisposed, so the
			// list holds exactly the windows not yet disposed.
			windows.Add(this);
			this.Disposed += new EventHandler(OnDisposed);

			// Drilldown handlers bound to the title and date labels.
			ddTitle = new Drilldown(DRILLDOWN_ITEMS.TITEL, lblTitle, null);
			ddAktualisierung = new Drilldown(DRILLDOWN_ITEMS.AKTUALISIERUNGSDATUM, lblAktualisierung, null);
		}
		public zendador_wnd(ZENDADOR_CTRLS type, MESSAGING_BASE refresh_obj)
		{
			this.Visible = global.GetVisibility();
			fti = refresh_obj;
			id = iNextId++;
			this.type = type;
			InitializeComponent();
			windows.Add(this);
			this.Disposed += new EventHandler(OnDisposed);

			ddTitle = new Drilldown(DRILLDOWN_ITEMS.TITEL, lblTitle, null);
			ddAktualisierung = new Drilldown(DRILLDOWN_ITEMS.AKTUALISIERUNGSDATUM, lblAktualisierung, null);
		}
		public zendador_wnd(ZENDADOR_CTRLS type, MESSAGING_BASE refresh_obj, IZendadorProxy zendadorProxy)
		{
			this.Visible = global.GetVisibility();
			fti = refresh_obj;
			id = iNextId++;
			this.type = type;
			InitializeComponent();
			windows.Add(this);
			this.Disposed += new EventHandler(OnDisposed);

			ddTitle = new Drilldown(DRILLDOWN_ITEMS.TITEL, lblTitle, null);
			ddAktualisierung = new Drilldown(DRILLDOWN_ITEMS.AKTUALISIERUNGSDATUM, lblAktualisierung, null);

			ZendadorProxy = zendadorProxy;
		}

		private void OnDisposed(object sender, EventArgs args)
		{
			windows.Remove(this);
		}

		public static XmlLinkObj CreateFromXml(XmlDocument doc, XmlNode node, IZendadorProxy zendadorProxy)
		{
			string title = "", adding = "";
			ZENDADOR_CTRLS type = ZENDADOR_CTRLS.BASE;
			IntPtr hWnd = IntPtr.Zero;
			System.Nullable<Color> backcolor=null;
			// Only type, hwnd, title, adding and color are read. A non-numeric type or hwnd
			// returns null, while a bad color makes int.Parse throw.
			foreach(XmlAttribute a in node.Attributes)
			{
				if (a.Name.CompareTo("type") == 0)
				{
					int i;
					if (!int.TryParse(a.Value, out i))
					{
						return null;
					}
					type = (ZENDADOR_CTRLS) i;
				}
				else if (a.Name.CompareTo("hwnd") == 0)
				{
					int i;
					if (!int.TryParse(a.Value, out i))
					{
						return null;
					}
					hWnd = new IntPtr(i);
				}
				else if (a.Name.CompareTo("title") == 0)
				{
					title = a.Value;
				}
				else if (a.Name.CompareTo("adding") == 0)
				{
					adding = a.Value;
				}
				else if (a.Name.CompareTo("color") == 0)
				{
					backcolor = Color.FromArgb(int.Parse(a.Value));
				}
			}
			// bDropped is false, so a restored browser starts with an empty page. The first child
			// is the data element written by SaveToXml.
			var zendadorWnd = CreateById(type, false).LoadXmlData(doc, node.FirstChild, zendadorProxy);
			var retValue = new XmlLinkObj(hWnd, zendadorWnd);
			// Setting the label text also sets the title field through TextChanged. A suffix is
			// then appended, e.g. title "Umsatz" with adding "Nord" shows "Umsatz (Nord)" while
			// title stays "Umsatz".
			zendadorWnd.lblTitle.Text = title;
			if (adding.Length > 0)
			{
				zendadorWnd.AddWindowTitle(adding);
			}
			zendadorWnd.specific_backcolor = backcolor;
			return retValue;
		}
		public void AddWindowTitle(string title)
		{
			adding = title;
			// The flag keeps lblTitle_TextChanged from storing the text with the suffix as the
			// base title.
			bAdding = true;
			lblTitle.Text = this.title + " (" + adding + ")";
			bAdding = false;
		}
		public bool SaveToXml(XmlDocument doc, XmlElement node)
		{
			// These attributes mirror those read by CreateFromXml. Reading Handle creates the
			// window handle if none exists yet. If SaveXmlData fails, the attributes stay on the
			// node but no data child is added.
			node.SetAttribute("type", ((int) type).ToString());
			node.SetAttribute("hwnd", this.Handle.ToString());
			node.SetAttribute("title", title);
			node.SetAttribute("adding", adding);
			if (specific_backcolor.HasValue)
			{
				node.SetAttribute("color", specific_backcolor.Value.ToArgb().ToString());
			}
			XmlElement data = doc.CreateElement("data");
			if (!SaveXmlData(doc, data))
			{
				return false;
			}
			node.AppendChild(data);
			return true;
		}

		protected void OnDragEnterControl(object sender, DragEventArgs evt)
		{
			if (! evt.Data.GetDataPresent(typeof(ZendaDorDragDrop)))
			{
				return;
			}
			// The window hides while a ZendaDorDragDrop payload is dragged over it; other data leaves
			// it visible.
			this.Visible = false;
		}

		public void ShowPropDlg()
		{
			// The dialog is modal. After it closes, subclasses react to the changes and a refresh
			// is posted.
			WndPropDlg propDlg = new WndPropDlg(this);
			propDlg.ShowDialog(this);
			OnPropertiesChanged();
			this.OnRefreshButtonClick(true);

					// Shrinking by one pixel and restoring raises SizeChanged twice, which re-runs
					// the date-label layout.
					Size sz = this.Size;
					this.Size = new Size(sz.Width - 1, sz.Height);
					this.Size = sz;
		}

		private void zendador_wnd_BackColorChanged(object sender, EventArgs e)
		{
			// Re-assigning raises this event again, but the second pass finds the colours equal,
			// so there is no loop. A zendador_ctrl parent then mirrors the resulting colour.
			if (specific_backcolor.HasValue &&
				this.BackColor != specific_backcolor.Value)
			{
					this.BackColor = specific_backcolor.Value;
				}
			var zendadorCtrl = this.Parent as zendador_ctrl;

			if (zendadorCtrl != null)
			{
				zendadorCtrl.BackColor = this.BackColor;
			}
		}

		private void zendador_wnd_SizeChanged(object sender, System.EventArgs e)
		{
			// The date is re-formatted for the new width, and the label is stretched to the full
			// width.
			SetLastAktualisierung(last_aktualisierung);
			lblAktualisierung.Width = this.Width;
		}

		private void lblTitle_TextChanged(object sender, System.EventArgs e)
		{
			if (! bAdding)
			{
				title =  lblTitle.Text;
			}
		}

		private void zendador_wnd_ParentChanged(object sender, EventArgs e)
		{
			// The parent takes this window's colour as soon as the window is placed in it.
			if ((this.Parent != null) && (this.Parent is zendador_ctrl))
			{
				(this.Parent as zendador_ctrl).BackColor = this.BackColor;
			}
		}

		//
		// handle drag drop position dependant size
		//
		public void SetTmpSize(Size sz)
		{
			// An empty size is ignored. A second call before ResetSize overwrites prevSize with
			// the temporary size.
			if (sz == Size.Empty)
			{
				return;
			}
			prevSize = this.Size;
			this.Size = sz;
		}
		public void ResetSize()
		{
			// Restores the size only if a temporary size was recorded, then clears the record.
			if (prevSize != Size.Empty)
			{
				this.Size = prevSize;
			}
			prevSize = Size.Empty;
		}
		public virtual Bitmap ToBitmap(Size sz)
		{
			// The labels are hidden and the background is set to white during capture because
			// DrawIt prints the header separately. All three settings and the size are restored
			// afterwards.
			SetTmpSize(sz);
			Bitmap bmp = new Bitmap(this.Width, this.Height);
			bool Title_visible = lblTitle.Visible;
			bool Aktual_visible = lblAktualisierung.Visible;
			lblTitle.Visible = false;
			lblAktualisierung.Visible = false;
			Color bkColor = this.BackColor;
			this.BackColor = Color.White;
			this.DrawToBitmap(bmp, new Rectangle(new Point(0,0), this.Size));
			this.BackColor = bkColor;
			lblTitle.Visible = Title_visible;
			lblAktualisierung.Visible = Aktual_visible;
			ResetSize();
			return bmp;
		}

		//
		// virtual functions
		//
		public virtual void DrawIt(ref Rectangle sz, Graphics g, ref bool bHasMorePages)
		{
			// Draws the bold title at the rectangle's top-left. For example, with a title height
			// of 18 and a date height of 13, a visible date moves Y by 20 and then by 18, 38 in
			// total; without the date, Y moves by 23.
			Font boldFont = new Font(global.RealFont( lblTitle.Font), FontStyle.Bold);
			SizeF size = g.MeasureString(lblTitle.Text,boldFont);
			g.DrawString(lblTitle.Text, boldFont, new Pen(lblTitle.ForeColor).Brush, sz.Location);
			if (lblAktualisierung.Visible)
			{
				sz.Y += (int) size.Height + 2;
				sz.Height -= ((int) size.Height + 2);
				size = g.MeasureString(lblAktualisierung.Text, global.RealFont(lblAktualisierung.Font));
				g.DrawString( lblAktualisierung.Text, 
					global.RealFont( lblAktualisierung.Font), 
					new Pen(lblAktualisierung.ForeColor).Brush, 
					sz.Location);
			}
			sz.Y += (int) size.Height + 5;
			sz.Height -= ((int) size.Height + 5);
		}
		public virtual bool ExportPDF(string file, bool bQuerformat, int iLinksMM, int iRechtsMM, int iTopMM, int iBottomMM, int iResolutionWidth, int iResolutionHeight, int iDpi)
		{
			// A width or height of zero or less falls back to 826 by 1169.
			this.iLinksMM = iLinksMM;
			this.iRechtsMM = iRechtsMM;
			this.iTopMM = iTopMM;
			this.iBottomMM = iBottomMM;
			PdfDoc pdf = new PdfDoc(
				file, 
				bQuerformat, 
				iResolutionWidth > 0 ? iResolutionWidth : 826, 
				iResolutionHeight > 0 ? iResolutionHeight : 1169, 
				iDpi, 
				iLinksMM, iRechtsMM, iTopMM, iBottomMM);

			bool bHasMorePages = false;
			// DrawIt works on a copy of pdf.Rect. The base DrawIt never sets bHasMorePages, so the
			// loop runs once unless a subclass requests more pages.
			do
			{
				Rectangle rect = pdf.Rect;
				DrawIt(ref rect, pdf.Graphics, ref bHasMorePages);
				if (bHasMorePages) pdf.NewPage();
			} while (bHasMorePages);

			// The bitmap fills the PDF's full rectangle, read again from pdf.Rect.
			Bitmap bitmap = ToBitmap(new Size(pdf.Size.Width, pdf.Size.Height));
			if (bitmap != null) 
			{
				pdf.Graphics.DrawImage(bitmap, pdf.Rect);
			}
			pdf.Dispose();
			return true;
		}
		public virtual bool Print(bool bQuerformat, bool bGraustufen, int iLinksMM, int iRechtsMM, int iTopMM, int iBottomMM, PaperSize paperSize)
		{
			// The margins are stored for OnPrintPage. The document prints only if the dialog
			// returns OK, yet the method reports true either way.
			this.iLinksMM = iLinksMM;
			this.iRechtsMM = iRechtsMM;
			this.iTopMM = iTopMM;
			this.iBottomMM = iBottomMM;
			this.PaperSize = paperSize;

			PrintDocument document = new  PrintDocument();
			document.DefaultPageSettings.Landscape = bQuerformat;
			document.DefaultPageSettings.Color = ! bGraustufen;
			document.DefaultPageSettings.PaperSize = paperSize;

			document.PrintPage += new PrintPageEventHandler(OnPrintPage);
			PrintDialog  printDialog = new PrintDialog();
			printDialog.Document = document;
			if(printDialog.ShowDialog() == DialogResult.OK)
			{
				printDialog.Document.Print();
			}
			return true;
		}
		public virtual PrintDocument PrintPreview(bool bQuerformat, bool bGraustufen, int iLinksMM, int iRechtsMM, int iTopMM, int iBottomMM, PaperSize paperSize)
		{
			this.iLinksMM = iLinksMM;
			this.iRechtsMM = iRechtsMM;
			this.iTopMM = iTopMM;
			this.iBottomMM = iBottomMM;
			this.PaperSize = paperSize;

			// Set up like Print but returned unprinted, so the caller drives the preview.
			PrintDocument document = new  PrintDocument();
			document.DefaultPageSettings.Landscape = bQuerformat;
			document.PrintPage += new PrintPageEventHandler(OnPrintPage);
			document.DefaultPageSettings.Color = ! bGraustufen;
			document.DefaultPageSettings.PaperSize = PaperSize;

			return document;
		}

		void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			// PrintableArea is in hundredths of an inch, the same unit as the converted margins
			// below.
			Rectangle PageSizeWithoutMargins = new Rectangle(
				(int) e.PageSettings.PrintableArea.X, 
				(int) e.PageSettings.PrintableArea.Y, 
				(int) e.PageSettings.PrintableArea.Width, 
				(int) e.PageSettings.PrintableArea.Height);

			// Millimetres divided by 0.254 give hundredths of an inch, e.g. 10 mm gives 39.
			int iLeft = (int) (this.iLinksMM / 0.254f);
			int iRight = (int) (this.iRechtsMM / 0.254f);
			int iTop = (int) (this.iTopMM / 0.254f);
			int iBottom = (int) (this.iBottomMM / 0.254f);

			// The printable-area offset is subtracted so each margin counts from the paper edge,
			// e.g. a left margin of 78 with an offset of 16 gives X = 62.
			PageSizeWithoutMargins.X = iLeft - PageSizeWithoutMargins.X;
			PageSizeWithoutMargins.Y = iTop - PageSizeWithoutMargins.Y;
			// Width and height are the page bounds minus both margins.
			PageSizeWithoutMargins.Width = e.PageSettings.Bounds.Width - (iLeft + iRight);
			PageSizeWithoutMargins.Height = e.PageSettings.Bounds.Height - (iTop + iBottom);

			bool bHasMorePages = false;
			DrawIt(ref PageSizeWithoutMargins, e.Graphics, ref bHasMorePages);
			e.HasMorePages = bHasMorePages;

			// The bitmap is sized to the rectangle left after DrawIt has moved it below the
			// header.
			Bitmap bitmap = ToBitmap(PageSizeWithoutMargins.Size);
			if (bitmap != null) 
			{
				e.Graphics.DrawImage(bitmap, PageSizeWithoutMargins);
			}
		}

		protected override void Dispose( bool disposing )
		{
			// components is released only on explicit disposal.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblAktualisierung = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = global.RealFont(new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
			this.lblTitle.Location = new System.Drawing.Point(2, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(80, 18);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Fenstertitel";
			this.lblTitle.TextChanged += new System.EventHandler(this.lblTitle_TextChanged);
			// 
			// lblAktualisierung
			// 
			this.lblAktualisierung.BackColor = System.Drawing.Color.Transparent;
			this.lblAktualisierung.Location = new System.Drawing.Point(1, 20);
			this.lblAktualisierung.Name = "lblAktualisierung";
			this.lblAktualisierung.Size = new System.Drawing.Size(233, 13);
			this.lblAktualisierung.TabIndex = 1;
			this.lblAktualisierung.Text = "Es hat noch keine Aktualisierung stattgefunden.";
			this.lblAktualisierung.Visible = false;
			// 
			// zendador_wnd
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblAktualisierung);
			this.Controls.Add(this.lblTitle);
			this.Name = "zendador_wnd";
			this.Size = new System.Drawing.Size(368, 321);
			this.BackColorChanged += new System.EventHandler(this.zendador_wnd_BackColorChanged);
			this.ParentChanged += new System.EventHandler(this.zendador_wnd_ParentChanged);
			this.SizeChanged += new System.EventHandler(this.zendador_wnd_SizeChanged);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}

/*
 * Hosts the main tabbed page view as a single tracked user control, with a static list of pages
 * and a toolbar of icon buttons. It loads and saves the whole layout as one XML file of settings,
 * pages, ctrls, split containers and wnds, with a "bkup_" copy as fallback. Loading works in two
 * passes: each XML section becomes XmlLinkObj entries in one pool, every entry then links against
 * that pool, and entries that nothing claimed are disposed. A full-screen panel can cover
 * everything with one hosted control and an exit button. ZendaDorDragDrop is a drag payload that
 * serves itself as its only data format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Collections;

namespace zendador
{
	/// <summary>
	/// The constructor stores each new instance in the static dlg field, and the static helpers
	/// SelectPage and ShowVALRITO reach the dialog through that field.
	/// </summary>
	public class ZendaDorDlg : ZendadorControl
	{
		/// <summary>
		/// Next id for pages made by AddPage(string). It starts at 1, is incremented after each
		/// use, and is not reset when pages are loaded or deleted.
		/// </summary>
		public static int iNextID = 1;
		/// <summary>
		/// Pages in tab order. AddPage's visibility rule, the disposal in LoadXml and the dispose
		/// handler all work on this list.
		/// </summary>
		public static ArrayList pages = new ArrayList();
		/// <summary>
		/// Set by the constructor and cleared on dispose. SelectPage needs it to be non-null.
		/// </summary>
		public static ZendaDorDlg dlg = null;

		public static void CreateDialog()
		{
			dlg = new ZendaDorDlg();
		}

		/// <summary>
		/// Gives keyboard focus to the tab strip when a dialog and its tab strip exist. Otherwise
		/// it does nothing.
		/// </summary>
		public static void ShowVALRITO()
		{
			if (dlg!=null && dlg.tabs_ctrl!=null)
				dlg.tabs_ctrl.Focus();
		}

		private Panel pnlFullScreen;
		private XPButton hideFullScreen;
		private zendador_ctrl ctrlFullScreen;
		/// <summary>
		/// Re-entrancy depth for Refresh. While it is nonzero, nested calls return at once.
		/// </summary>
		private int iRecBreak = 0;

		private IContainer components;
		private XPButton btnShowRotation;
		private XPButton btnDelPage;
		private XPButton btnAddPage;
		private XPButton btnShowItemsDlg;
		private XPButton btnSaveState;
		private XPButton btnLoadState;
		private XPButton btnRefreshAll;
		private XPButton btnGrundeinstellungen;
		public Timer timerVisibility;
		public tabs tabs_ctrl;

		/// <summary>
		/// The full-screen panel and its exit button are added before InitializeComponent, so the
		/// exit button is the panel's first child. The button copies the rotation button's place,
		/// size and anchor only after the designer has set them. The default icons are set first
		/// and then replaced by the set that IconSet.IconColor picks, with green as the fallback.
		/// </summary>
		public ZendaDorDlg()
		{
			dlg = this;
			hideFullScreen = new XPButton();
			pnlFullScreen = new Panel();
			pnlFullScreen.Visible = false;
			Controls.Add(pnlFullScreen);
			pnlFullScreen.Controls.Add(hideFullScreen);

			InitializeComponent();

			// The panel takes the control's current size and then follows resizes through its
			// four-side anchor.
			pnlFullScreen.Size = Size;
			pnlFullScreen.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right);
			hideFullScreen.Location = btnShowRotation.Location;
			hideFullScreen.Size = btnShowRotation.Size;
			hideFullScreen.Anchor = btnShowRotation.Anchor;
			hideFullScreen.SetButtonImage(zendador.Properties.Resources.windows);
			hideFullScreen.Text = "Vollbildmodus$Vollbildmodus verlassen";

			hideFullScreen.Click += OnHideFullScreenClick;

			// All eight toolbar buttons share one image rectangle, inset 4 pixels on each side.
			// With the designer size of 24x24, that gives a 16x16 area at (4,4).
			btnAddPage.ButtonImageRect = btnDelPage.ButtonImageRect = btnShowItemsDlg.ButtonImageRect = btnGrundeinstellungen.ButtonImageRect = btnSaveState.ButtonImageRect = btnLoadState.ButtonImageRect = btnRefreshAll.ButtonImageRect = btnShowRotation.ButtonImageRect = new Rectangle(4, 4, btnAddPage.Width - 8, btnAddPage.Height - 8);

			btnAddPage.SetButtonImage(zendador.Properties.Resources.window_add);
			btnDelPage.SetButtonImage(zendador.Properties.Resources.window_delete);
			btnShowItemsDlg.SetButtonImage(zendador.Properties.Resources.window_gear);
			btnGrundeinstellungen.SetButtonImage(zendador.Properties.Resources.gears);
			btnSaveState.SetButtonImage(zendador.Properties.Resources.disk_blue);
			btnLoadState.SetButtonImage(zendador.Properties.Resources.folder_out);
			btnRefreshAll.SetButtonImage(zendador.Properties.Resources.refresh);
			btnShowRotation.SetButtonImage(zendador.Properties.Resources.window_split_both);

			switch(IconSet.IconColor)
			{
				case (IconColor.Blue):
					btnRefreshAll.SetButtonImage(zendador.Properties.Resources.refresh_blue);
					hideFullScreen.SetButtonImage(zendador.Properties.Resources.window_blue);
					btnGrundeinstellungen.SetButtonImage(zendador.Properties.Resources.gearwheel_blue);
					btnAddPage.SetButtonImage(zendador.Properties.Resources.window_add_blue);
					btnDelPage.SetButtonImage(zendador.Properties.Resources.window_delete_blue);
					btnShowItemsDlg.SetButtonImage(zendador.Properties.Resources.window_gear_blue_png);
					btnSaveState.SetButtonImage(zendador.Properties.Resources.server_from_client_blue);
					btnLoadState.SetButtonImage(zendador.Properties.Resources.server_to_client_blue);
					btnShowRotation.SetButtonImage(zendador.Properties.Resources.window_split_both_blue);
					break;

				case (IconColor.Orange):
					btnRefreshAll.SetButtonImage(zendador.Properties.Resources.refresh_orange);
					hideFullScreen.SetButtonImage(zendador.Properties.Resources.window_orange);
					btnGrundeinstellungen.SetButtonImage(zendador.Properties.Resources.gearwheel_orange);
					btnAddPage.SetButtonImage(zendador.Properties.Resources.window_add_orange);
					btnDelPage.SetButtonImage(zendador.Properties.Resources.window_delete_orange);
					btnShowItemsDlg.SetButtonImage(zendador.Properties.Resources.window_gear_orange_png);
					btnSaveState.SetButtonImage(zendador.Properties.Resources.server_from_client_orange);
					btnLoadState.SetButtonImage(zendador.Properties.Resources.server_to_client_orange);
					btnShowRotation.SetButtonImage(zendador.Properties.Resources.window_split_both_orange);
					break;

				case (IconColor.Yellow):
					btnRefreshAll.SetButtonImage(zendador.Properties.Resources.refresh_yellow);
					hideFullScreen.SetButtonImage(zendador.Properties.Resources.window_yellow);
					btnGrundeinstellungen.SetButtonImage(zendador.Properties.Resources.gearwheel_yellow);
					btnAddPage.SetButtonImage(zendador.Properties.Resources.window_add_yellow);
					btnDelPage.SetButtonImage(zendador.Properties.Resources.window_delete_yellow);
					btnShowItemsDlg.SetButtonImage(zendador.Properties.Resources.window_gear_yellow_png);
					btnSaveState.SetButtonImage(zendador.Properties.Resources.server_from_client_yellow);
					btnLoadState.SetButtonImage(zendador.Properties.Resources.server_to_client_yellow);
					btnShowRotation.SetButtonImage(zendador.Properties.Resources.window_split_both_yellow);
					break;

				case (IconColor.White):
					btnRefreshAll.SetButtonImage(zendador.Properties.Resources.refresh_white);
					hideFullScreen.SetButtonImage(zendador.Properties.Resources.window_white);
					btnGrundeinstellungen.SetButtonImage(zendador.Properties.Resources.gearwheel_white);
					btnAddPage.SetButtonImage(zendador.Properties.Resources.window_add_white);
					btnDelPage.SetButtonImage(zendador.Properties.Resources.window_delete_white);
					btnShowItemsDlg.SetButtonImage(zendador.Properties.Resources.window_gear_white_png);
					btnSaveState.SetButtonImage(zendador.Properties.Resources.server_from_client_white);
					btnLoadState.SetButtonImage(zendador.Properties.Resources.server_to_client_white);
					btnShowRotation.SetButtonImage(zendador.Properties.Resources.window_split_both_white);
					break;

				default:
					btnRefreshAll.SetButtonImage(zendador.Properties.Resources.refresh_green);
					hideFullScreen.SetButtonImage(zendador.Properties.Resources.window_green);
					btnGrundeinstellungen.SetButtonImage(zendador.Properties.Resources.gearwheel_green);
					btnAddPage.SetButtonImage(zendador.Properties.Resources.window_add_green);
					btnDelPage.SetButtonImage(zendador.Properties.Resources.window_delete_green);
					btnShowItemsDlg.SetButtonImage(zendador.Properties.Resources.window_gear_green_png);
					btnSaveState.SetButtonImage(zendador.Properties.Resources.server_from_client_green);
					btnLoadState.SetButtonImage(zendador.Properties.Resources.server_to_client_green);
					btnShowRotation.SetButtonImage(zendador.Properties.Resources.window_split_both_green);
					break;
			}

			// The add, delete and rotation buttons are handed to the tab strip. This class wires
			// no Click handler for them.
			tabs_ctrl.PostInitialize(btnAddPage, btnDelPage, btnShowRotation);

			// Registers this control and the tab strip with the shared back-colour manager, under
			// the page and title ids.
			global.backcolor_mgr.Add(COLOR_ID.PAGE, this);
			global.backcolor_mgr.Add(COLOR_ID.TITLE, tabs_ctrl);

			Disposed += OnZendaDorDisposed;
		}

		/// <summary>
		/// Disposes every page, empties the static list, closes the items dialog and clears dlg.
		/// </summary>
		private void OnZendaDorDisposed(object sender, EventArgs args)
		{
			foreach (zendador_page page in pages)
				page.Dispose();

			pages.Clear();

			zendador_items.CloseItemsDlg();
			dlg = null;
		}

		/// <summary>
		/// Configuration version. 1000 needs no update. LoadXml overwrites it with the file's
		/// value, DoUpdate may change it through ref, and SaveXml writes it back.
		/// </summary>
		private int iVersion = 1000;
		/// <summary>
		/// If xml_path is missing, it falls back to bkup_&lt;name&gt; in the same folder. If
		/// neither file exists, nothing changes. Existing pages are disposed before parsing, so a
		/// file without a root element leaves the dialog with no pages.
		/// </summary>
		public void LoadXml(string xml_path, IZendadorProxy zendadorProxy)
		{
			FileInfo file = new FileInfo(xml_path);
			if (!file.Exists)
			{
				file = new FileInfo(Path.Combine(file.DirectoryName, "bkup_" + file.Name));
				if (!file.Exists)
					return;
			}

			foreach (zendador_page page in pages)
				page.Dispose();

			pages.Clear();

			XmlDocument xml = new XmlDocument();
			xml.Load(file.FullName);
			XmlNode root = null;

			// If several top-level nodes are named root, the last one wins. The declaration and
			// comment nodes do not match by name.
			foreach (XmlNode node in xml.ChildNodes)
			{
				if (node.Name.CompareTo("root")==0)
					root = node;
			}

			if (root == null)
				return;

			// Missing attributes keep these defaults: the current size and the first page. A
			// present but unparsable value becomes 0, because TryParse writes 0 on failure. For
			// example, cx="abc" gives a width of 0.
			int cx = Width;
			int cy = Height;
			int iSel = 0;

			foreach (XmlAttribute attr in root.Attributes)
			{
				if (attr.Name.CompareTo("cx")==0)
					int.TryParse(attr.Value, out cx);
				else if (attr.Name.CompareTo("cy")==0)
					int.TryParse(attr.Value, out cy);
				else if (attr.Name.CompareTo("page_sel")==0)
					int.TryParse(attr.Value, out iSel);
				else if (attr.Name.CompareTo("version")==0)
					int.TryParse(attr.Value, out iVersion);
			}

			// A file of any other version goes through the updater. If the update fails, an error
			// is shown and bNoSave is set, so SaveXml asks before overwriting. Pages have already
			// been cleared by then.
			if (iVersion != 1000 && !ZENDADOR_UPDATE.DoUpdate(xml, root, ref iVersion))
			{
				global.ShowZendaDorErrMsg("Die Konfigurationsdatei '"+xml_path+"' konnte nicht geladen werden, da ein Update nicht ausgeführt werden konnte.");
				global.bNoSave = true;
				return;
			}

			// The proxy is replaced only after the version check passes, so a failed update keeps
			// the old proxy.
			ZendadorProxy = zendadorProxy;

			Size = new Size(cx, cy);

			// The pool is where loaded objects find each other while linking. Pages are appended
			// in file order, while ctrls, splits and wnds are inserted at the front. As a result,
			// every front-inserted entry ends up ahead of all pages, in reverse of the order it
			// was read.
			ArrayList pool = new ArrayList();

			foreach (XmlNode node in root.ChildNodes)
			{
				// The settings node is loaded straight into the global settings object and adds
				// nothing to the pool.
				if (node.Name.CompareTo("grundeinstellungen")==0)
				{
					global.grundeinstellungen.LoadXml(node);
				}
				else if (node.Name.CompareTo("pages")==0)
				{
					foreach (XmlNode page in node.ChildNodes)
						pool.Add(zendador_page.CreateFromXml(xml, page, zendadorProxy));
				}
				else if (node.Name.CompareTo("ctrls")==0)
				{
					foreach (XmlNode page in node.ChildNodes)
					{
						// Each ctrl goes in first, then the split children of its node. Each split
						// therefore sits just ahead of its ctrl.
						pool.Insert(0, zendador_ctrl.CreateFromXml(xml, page, zendadorProxy));
						foreach (XmlNode node2 in page)
						{
							if (node2.Name.CompareTo("split")==0)
							{
								pool.Insert(0, new SpecialSplitContainer().LoadXml(xml, node2));
							}
						}
					}
				}
				else if (node.Name.CompareTo("wnds")==0)
				{
					foreach (XmlNode page in node.ChildNodes)
						pool.Insert(0, zendador_wnd.CreateFromXml(xml, page, zendadorProxy));
				}
			}

			// Every pool entry must be a ctrl, split, page or wnd. Anything else reaches the final
			// cast to zendador_wnd.
			foreach (XmlLinkObj mobj in pool)
			{
				if (mobj.link_obj is zendador_ctrl)
					((zendador_ctrl)mobj.link_obj).DoLinking(pool);
				else if (mobj.link_obj is SpecialSplitContainer)
					((SpecialSplitContainer)mobj.link_obj).DoLinking(pool);
				else if (mobj.link_obj is zendador_page)
				{
					((zendador_page)mobj.link_obj).DoLinking(pool);
					// Pages are linked and added to the dialog in pool order, which is their file
					// order. Non-page entries come earlier in the pool, so they have already
					// linked when the pages do.
					AddPage((zendador_page)mobj.link_obj).ResetSizeRec();
				}
				else
					((zendador_wnd)mobj.link_obj).DoLinking(pool);
			}

			// Second pass: an entry whose Link was never called is removed from its static list
			// and disposed. Unlinked pages are kept, since AddPage has already placed them.
			foreach (XmlLinkObj mobj in pool)
			{
				if (!mobj.bLinked)
				{
					if (mobj.link_obj is zendador_ctrl)
					{
						zendador_ctrl.controls.Remove(mobj.link_obj);
						((zendador_ctrl)mobj.link_obj).Dispose();
					}
					else if (mobj.link_obj is zendador_page)
						continue;
					else if (mobj.link_obj is SpecialSplitContainer)
						((SpecialSplitContainer)mobj.link_obj).Dispose();
					else
					{
						zendador_wnd.windows.Remove(mobj.link_obj);
						((zendador_wnd)mobj.link_obj).Dispose();
					}
				}
			}

			// The saved tab selection is restored only when at least one page loaded.
			if (pages.Count > 0)
				tabs_ctrl.SetSelection(iSel);

			tabs_ctrl.Refresh();
		}

		/// <summary>
		/// Writes the settings, every page, every ctrl in zendador_ctrl.controls and every wnd in
		/// zendador_wnd.windows under one root. Size, selected tab and version are stored as root
		/// attributes. When an element fails to save, an error is shown, its element is still
		/// appended, and saving carries on.
		/// </summary>
		public void SaveXml(string xml_path)
		{
			// After a failed update during load, saving needs the user's consent. The save button
			// clears this flag first.
			if (global.bNoSave && !global.ShowZendaDorQuestionMsg("Das automatische Überschreiben der Konfiguration wurde vom Business-Cockpit aufgrund eines Fehlers beim Laden gesperrt. Wollen Sie die Konfiguration trotzdem überschreiben?"))
				return;

			try
			{
				XmlDocument xml = new XmlDocument();
				XmlElement root = xml.CreateElement("root");
				XmlElement pages_e = xml.CreateElement("pages");
				XmlElement ctrls_e = xml.CreateElement("ctrls");
				XmlElement wnds_e = xml.CreateElement("wnds");
				XmlElement grundeinstellungen_e = xml.CreateElement("grundeinstellungen");

				global.grundeinstellungen.SaveXml(xml, grundeinstellungen_e);

				root.SetAttribute("cx", Width.ToString());
				root.SetAttribute("cy", Height.ToString());
				// LoadXml reads this value back as iSel.
				root.SetAttribute("page_sel", tabs_ctrl.GetSelection().ToString());
				root.SetAttribute("version", iVersion.ToString());

				foreach (zendador_page page in pages)
				{
					XmlElement page_e = xml.CreateElement("page");

					if (!page.SaveXml(xml, page_e))
						global.ShowZendaDorErrMsg("Das Register '"+page.GetName()+"' konnte nicht gespeichert werden.");

					pages_e.AppendChild(page_e);
				}

				foreach (zendador_ctrl ctrl in zendador_ctrl.controls)
				{
					XmlElement ctrl_e = xml.CreateElement("ctrl");

					if (!ctrl.SaveXml(xml, ctrl_e))
						global.ShowZendaDorErrMsg("Ein Control konnte nicht gespeichert werden.");

					ctrls_e.AppendChild(ctrl_e);
				}

				foreach (zendador_wnd wnd in zendador_wnd.windows)
				{
					XmlElement wnd_e = xml.CreateElement("wnd");

					if (!wnd.SaveToXml(xml, wnd_e))
						global.ShowZendaDorErrMsg("Das Element '"+wnd.lblTitle.Text+"' konnte nicht gespeichert werden.");

					wnds_e.AppendChild(wnd_e);
				}

				root.AppendChild(grundeinstellungen_e);
				root.AppendChild(pages_e);
				root.AppendChild(ctrls_e);
				root.AppendChild(wnds_e);
				xml.AppendChild(root);

				FileInfo file = new FileInfo(xml_path);

				// The previous file becomes bkup_<name> and replaces any older backup, which gives
				// LoadXml its fallback. If Save then throws, only the backup is left on disk.
				if (file.Exists)
				{
					FileInfo bkup = new FileInfo(Path.Combine(file.DirectoryName, "bkup_"+file.Name));

					if (bkup.Exists)
						bkup.Delete();

					file.MoveTo(bkup.FullName);
				}

				xml.Save(xml_path);

				// A new FileInfo is needed because MoveTo pointed the earlier instance at the
				// backup path.
				file = new FileInfo(xml_path);
				if (file.Exists)
					return;

				global.ShowZendaDorErrMsg("Das speichern der Datei '"+file.FullName+"' ist fehlgeschlagen.");
			}
			catch (Exception ex)
			{
				// Any exception, including one from MoveTo or Save, is shown as text instead of
				// being thrown to the caller.
				global.ShowZendaDorErrMsg(ex.ToString());
			}
		}

		/// <summary>
		/// Only tells the ctrl. Hiding the panel is left to a later SetFullScreen call.
		/// </summary>
		private void OnHideFullScreenClick(Object sender, EventArgs e)
		{
			if (ctrlFullScreen!=null)
				ctrlFullScreen.OnClosingFullScreen();
		}

		/// <summary>
		/// Child 0 of the panel is always the exit button, so index 1 is the previous full-screen
		/// control. That control is removed, not disposed. A null fullScreen hides the panel but
		/// still records ctrl as the current one.
		/// </summary>
		public void SetFullScreen(zendador_ctrl ctrl, UserControl fullScreen)
		{
			ctrlFullScreen = ctrl;

			if (pnlFullScreen.Controls.Count>1)
				pnlFullScreen.Controls.RemoveAt(1);

			if (fullScreen == null)
			{
				pnlFullScreen.Visible = false;
				return;
			}

			ctrlFullScreen.OnSetFullScreen();
			fullScreen.Size = pnlFullScreen.Size;

			pnlFullScreen.Controls.Add(fullScreen);
			pnlFullScreen.Visible = true;
		}

		/// <summary>
		/// Posts PAGE_ADDED before the page is built, takes the next id, and passes this dialog's
		/// proxy to the new page.
		/// </summary>
		public zendador_page AddPage(string title)
		{
			ZENDADOR_MSG.Post(ZENDADOR_MSGS.PAGE_ADDED, 0);

			zendador_page page = AddPage(new zendador_page(iNextID++, title));
			page.ZendadorProxy = ZendadorProxy;
			return page;
		}

		/// <summary>
		/// Places the page under the tab strip with 3 pixels above and 3 below, filling the rest.
		/// Only a page added to an empty list starts visible. Example: with a height of 371 and a
		/// 25-pixel strip, the page sits at y 28 and is 340 tall.
		/// </summary>
		public zendador_page AddPage(zendador_page page)
		{
			page.Location = new Point(0, tabs_ctrl.Height+3);
			page.Size = new Size(Width, Height - tabs_ctrl.Height - 6);
			page.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right);
			page.Visible = (pages.Count==0);
			pages.Add(page);
			Controls.Add(page);
			tabs_ctrl.Refresh();
			return page;
		}

		/// <summary>
		/// The page is removed from the list before the tab refresh so the strip no longer shows
		/// it. It is then disposed and PAGE_DELETED is posted.
		/// </summary>
		public void DelPage(zendador_page page)
		{
			pages.Remove(page);
			tabs_ctrl.Refresh();
			page.Dispose();

			ZENDADOR_MSG.Post(ZENDADOR_MSGS.PAGE_DELETED, 0);
		}

		/// <summary>
		/// The counter stops a refresh that is triggered from inside the tab strip's refresh from
		/// entering again.
		/// </summary>
		public override void Refresh()
		{
			if (iRecBreak>0)
				return;

			iRecBreak++;
			tabs_ctrl.Refresh();
			base.Refresh();
			iRecBreak--;
		}

		public static void SelectPage(zendador_page page)
		{
			dlg.tabs_ctrl.SetSelection(page);
		}

		/// <summary>
		/// Clearing bNoSave first means a save the user starts does not raise the overwrite
		/// question.
		/// </summary>
		private void btnSaveState_Click(object sender, EventArgs e)
		{
			global.bNoSave = false;
			ZENDADOR_MSG.Send(ZENDADOR_MSGS.SAVE, 0);
		}

		private void btnShowItemsDlg_Click(object sender, EventArgs e)
		{
			ZENDADOR_MSG.Post(ZENDADOR_MSGS.SHOW_ITEMS_DLG, 0);
		}

		/// <summary>
		/// Asks for confirmation because reloading discards unsaved changes.
		/// </summary>
		private void btnLoadState_Click(object sender, EventArgs e)
		{
			if (global.ShowZendaDorQuestionMsg("Bei diesem Vorgang gehen alle Änderungen seit dem letzten Speichern verloren.\r\nWollen Sie den Vorgang wirklich fortsetzen?"))
				ZENDADOR_MSG.Send(ZENDADOR_MSGS.LOAD, 0);
		}

		/// <summary>
		/// Calls each wnd's refresh handler with false, then posts ALL_REFRESHED.
		/// </summary>
		public void RefreshAllElements()
		{
			foreach (zendador_wnd ctrl in zendador_wnd.windows)
				ctrl.OnRefreshButtonClick(false);

			ZENDADOR_MSG.Post(ZENDADOR_MSGS.ALL_REFRESHED, 0);
		}

		private void btnRefreshAll_Click(object sender, EventArgs e)
		{
			RefreshAllElements();
		}

		/// <summary>
		/// Refreshes everything and returns true only when the given mandant differs from the
		/// current one and bMandReload is set. Otherwise it returns false without doing anything.
		/// Example: current 3 and argument 3 gives false.
		/// </summary>
		public bool RefreshMandData(int iMandant)
		{
			if (iMandant != global.grundeinstellungen.iCurMand && global.grundeinstellungen.bMandReload)
				RefreshAllElements();
			else
				return false;

			return true;

		}

		private void btnGrundeinstellungen_Click(object sender, EventArgs e)
		{
			new Grundeinstellungen().ShowDialog();
		}

		/// <summary>
		/// Works once: the timer stops itself, then applies the single global visibility to every
		/// wnd, every ctrl and each ctrl's split container.
		/// </summary>
		private void timerVisibility_Tick(object sender, EventArgs e)
		{
			timerVisibility.Stop();

			bool bVisible = global.GetVisibility();

			foreach (zendador_wnd wnd in zendador_wnd.windows)
				wnd.Visible = bVisible;

			foreach (zendador_ctrl ctrl in zendador_ctrl.controls)
			{
				ctrl.Visible = bVisible;

				if (ctrl.pSplit != null)
					ctrl.pSplit.Visible = bVisible;
			}

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ZendaDorDlg));
			timerVisibility = new Timer(components);
			tabs_ctrl = new tabs();
			btnGrundeinstellungen = new XPButton();
			btnRefreshAll = new XPButton();
			btnLoadState = new XPButton();
			btnSaveState = new XPButton();
			btnShowItemsDlg = new XPButton();
			btnShowRotation = new XPButton();
			btnDelPage = new XPButton();
			btnAddPage = new XPButton();
			SuspendLayout();

			timerVisibility.Tick += new EventHandler(timerVisibility_Tick);

			tabs_ctrl.ForeColor = SystemColors.Control;
			tabs_ctrl.Location = new Point(0, 0);
			tabs_ctrl.Name = "tabs_ctrl";
			tabs_ctrl.Size = new Size(209, 25);
			tabs_ctrl.TabIndex = 1;

			btnGrundeinstellungen.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnGrundeinstellungen.BackgroundImage = zendador.Properties.Resources.gears;
			btnGrundeinstellungen.BackgroundImageLayout = ImageLayout.Center;
			btnGrundeinstellungen.Location = new Point(290, 1);
			btnGrundeinstellungen.Name = "btnGrundeinstellungen";
			btnGrundeinstellungen.Size = new Size(24, 24);
			btnGrundeinstellungen.TabIndex = 5;
			btnGrundeinstellungen.Text = "Hauptmenü$Grundeinstellungen";
			btnGrundeinstellungen.Click += new EventHandler(btnGrundeinstellungen_Click);

			btnRefreshAll.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnRefreshAll.BackgroundImage = zendador.Properties.Resources.refresh;
			btnRefreshAll.BackgroundImageLayout = ImageLayout.Center;
			btnRefreshAll.Location = new Point(365, 1);
			btnRefreshAll.Name = "btnRefreshAll";
			btnRefreshAll.Size = new Size(24, 24);
			btnRefreshAll.TabIndex = 8;
			btnRefreshAll.Text = "Hauptmenü$Alle Elemente aktualisieren";
			btnRefreshAll.Click += new EventHandler(btnRefreshAll_Click);

			btnLoadState.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnLoadState.BackgroundImage = zendador.Properties.Resources.folder_out;
			btnLoadState.BackgroundImageLayout = ImageLayout.Center;
			btnLoadState.Location = new Point(340, 1);
			btnLoadState.Name = "btnLoadState";
			btnLoadState.Size = new Size(24, 24);
			btnLoadState.TabIndex = 7;
			btnLoadState.Text = "Hauptmenü$Zuletzt gespeicherten Status laden";
			btnLoadState.Click += new EventHandler(btnLoadState_Click);

			btnSaveState.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnSaveState.BackgroundImage = zendador.Properties.Resources.disk_blue;
			btnSaveState.BackgroundImageLayout = ImageLayout.Center;
			btnSaveState.Location = new Point(315, 1);
			btnSaveState.Name = "btnSaveState";
			btnSaveState.Size = new Size(24, 24);
			btnSaveState.TabIndex = 6;
			btnSaveState.Text = "Hauptmenü$Aktuellen Status speichern";
			btnSaveState.Click += new EventHandler(btnSaveState_Click);

			btnShowItemsDlg.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnShowItemsDlg.BackgroundImage = zendador.Properties.Resources.window_gear;
			btnShowItemsDlg.BackgroundImageLayout = ImageLayout.Center;
			btnShowItemsDlg.Location = new Point(265, 1);
			btnShowItemsDlg.Name = "btnShowItemsDlg";
			btnShowItemsDlg.Size = new Size(24, 24);
			btnShowItemsDlg.TabIndex = 4;
			btnShowItemsDlg.Text = "Hauptmenü$Elementedialog anzeigen...";
			btnShowItemsDlg.Click += new EventHandler(btnShowItemsDlg_Click);

			btnShowRotation.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnShowRotation.BackgroundImage = zendador.Properties.Resources.window_split_both;
			btnShowRotation.BackgroundImageLayout = ImageLayout.Center;
			btnShowRotation.ForeColor = SystemColors.ControlText;
			btnShowRotation.Location = new Point(390, 1);
			btnShowRotation.Name = "btnShowRotation";
			btnShowRotation.Size = new Size(24, 24);
			btnShowRotation.TabIndex = 9;
			btnShowRotation.Text = "Hauptmenü$Rotieren von Elementen ermöglichen";

			btnDelPage.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnDelPage.BackgroundImage = zendador.Properties.Resources.window_delete;
			btnDelPage.BackgroundImageLayout = ImageLayout.Center;
			btnDelPage.Location = new Point(240, 1);
			btnDelPage.Name = "btnDelPage";
			btnDelPage.Size = new Size(24, 24);
			btnDelPage.TabIndex = 3;
			btnDelPage.Text = "Hauptmenü$Register löschen";

			btnAddPage.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			btnAddPage.BackgroundImage = (Image)resources.GetObject("btnAddPage.BackgroundImage");
			btnAddPage.BackgroundImageLayout = ImageLayout.Center;
			btnAddPage.Location = new Point(215, 1);
			btnAddPage.Name = "btnAddPage";
			btnAddPage.Size = new Size(24, 24);
			btnAddPage.TabIndex = 2;
			btnAddPage.Text = "Hauptmenü$Register hinzufügen";

			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.WhiteSmoke;
			ClientSize = new Size(415, 371);
			Controls.Add(tabs_ctrl);
			Controls.Add(btnGrundeinstellungen);
			Controls.Add(btnRefreshAll);
			Controls.Add(btnLoadState);
			Controls.Add(btnSaveState);
			Controls.Add(btnShowItemsDlg);
			Controls.Add(btnShowRotation);
			Controls.Add(btnDelPage);
			Controls.Add(btnAddPage);
			Name = "ZendaDorDlg";
			Text = "ZendaDorDlg";
			ResumeLayout(false);
		}
	}

	/// <summary>
	/// Pool entry that pairs an object read from XML with a handle. bLinked records whether any
	/// object asked for it through Link, and that decides whether LoadXml keeps it.
	/// </summary>
	public class XmlLinkObj
	{
		public IntPtr handle;
		public object link_obj;
		public bool bLinked;

		public XmlLinkObj(IntPtr handle, object obj)
		{
			this.handle = handle;
			this.link_obj = obj;
		}

		/// <summary>
		/// Marks the entry as used and returns the wrapped object. After loading, an entry that was
		/// never linked is disposed unless it is a page.
		/// </summary>
		public object Link()
		{
			bLinked = true;
			return link_obj;
		}
	}

	/// <summary>
	/// Drag payload that is its own data. It answers only to its short or namespace-qualified type
	/// name or to its Type, and it ignores SetData.
	/// </summary>
	class ZendaDorDragDrop : IDataObject
	{
		public ZendaDorDragDropOPs op;
		public int param;
		public zendador_wnd ctrl;
		public bool bDropped;
		public bool bDirectDrop;

		public ZendaDorDragDrop(ZendaDorDragDropOPs op, int param, bool bDirectDrop)
		{
			this.op = op;
			this.param = param;
			this.bDirectDrop = bDirectDrop;
		}

		/// <summary>
		/// Builds a MOVE_CONTROL payload for dragging a wnd. param and bDirectDrop keep their
		/// default values.
		/// </summary>
		public ZendaDorDragDrop(zendador_wnd ctrl)
		{
			op = ZendaDorDragDropOPs.MOVE_CONTROL;
			this.ctrl = ctrl;
		}

		/// <summary>
		/// Accepts either ZendaDorDragDrop or zendador.ZendaDorDragDrop.
		/// </summary>
		private bool IsFormatEqual(string format)
		{
			return (format.CompareTo(this.GetType().Name)==0 || format.CompareTo(this.GetType().Namespace+"."+this.GetType().Name)==0);
		}

		public object GetData(string format)
		{
			return GetData(format, false);
		}

		public object GetData(Type format)
		{
			if (format == this.GetType())
				return this;

			return null;
		}

		/// <summary>
		/// autoConvert is ignored. Any format that does not match gives null.
		/// </summary>
		public object GetData(string format, bool autoConvert)
		{
			if (IsFormatEqual(format))
				return this;

			return null;
		}

		public bool GetDataPresent(string format)
		{
			return GetDataPresent(format, false);
		}

		public bool GetDataPresent(Type format)
		{
			return (format==this.GetType());
		}

		public bool GetDataPresent(string format, bool autoConvert)
		{
			return IsFormatEqual(format);
		}

		/// <summary>
		/// Lists the same two names that IsFormatEqual accepts.
		/// </summary>
		public string[] GetFormats()
		{
			return new string[]{this.GetType().Name,this.GetType().Namespace+"."+this.GetType().Name};
		}

		public string[] GetFormats(bool autoConvert)
		{
			return new string[]{this.GetType().Name,this.GetType().Namespace+"."+this.GetType().Name};
		}

		/// <summary>
		/// The SetData overloads do nothing, so the payload cannot be changed through IDataObject.
		/// </summary>
		public void SetData(Object data)
		{
		}

		public void SetData(String format, Object data)
		{
		}

		public void SetData(Type format, Object data)
		{
		}

		public void SetData(String format, Boolean autoConvert, Object data)
		{
		}
	}
}

/*
 * Shows one element window inside a tile that can be split into two nested tiles by drag and drop.
 * The tiles form a tree: each leaf shows a zendador_wnd, and each inner node holds a
 * SpecialSplitContainer with one child tile per panel. Dropping onto a single tile calls
 * SetToSplit, which moves the current window into a new child tile and puts the dropped tile in
 * the other panel. Closing a child through CloseChildControl moves the sibling's content back up
 * into the parent. Every tile is kept in the static controls list so global toggles reach it, and
 * is taken out again on Disposed. Layouts are saved as handles in XML and restored in two passes:
 * LoadXml stores the handles and DoLinking resolves them against the loaded objects.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace zendador
{
	public class zendador_ctrl : ZendadorControl
	{
		#region STATIC_METHODS
		/// <summary>
		/// Registry of tiles, filled at the end of Construct and DoLinking, emptied per tile in
		/// OnDisposed, and walked by SetShowVerHorButtons.
		/// </summary>
		public static ArrayList controls = new ArrayList();
		/// <summary>
		/// Shared by all tiles; zendador_ctrl_DragEnter holds it from WaitOne to ReleaseMutex while
		/// it builds the new tile and the split.
		/// </summary>
		public static System.Threading.Mutex mut = new System.Threading.Mutex();
		/// <summary>
		/// Read by timerDelay10_Tick as the final visibility of the rotate button, so a change only
		/// shows after the next delayed tick.
		/// </summary>
		private static bool bShowToggleSplitButtons = false;

		/// <summary>
		/// Stores the flag and calls UpdateHorVerButton on every registered tile; each button is
		/// hidden at once and shown again, if enabled and the tile is split, when that tile's timer
		/// fires.
		/// </summary>
		public static void SetShowVerHorButtons(bool bShow)
		{
			zendador_ctrl.bShowToggleSplitButtons = bShow;
			foreach(zendador_ctrl ctrl in zendador_ctrl.controls)
			{
				ctrl.UpdateHorVerButton();
			}
		}

		/// <summary>
		/// Uses the private constructor, so no buttons or timers exist yet; the tile only gets them
		/// when DoLinking runs later.
		/// </summary>
		public static XmlLinkObj CreateFromXml(XmlDocument doc, XmlNode node, IZendadorProxy zendadorProxy)
		{
			zendador_ctrl ctrl = new zendador_ctrl();
			ctrl.ZendadorProxy = zendadorProxy;
			return ctrl.LoadXml(doc, node);
		}
		#endregion

		#region MEMBERS
		public const int iTitleHeight = 25;

		/// <summary>
		/// Window shown by this tile; after SetToSplit it still refers to the window that now sits
		/// in the first child tile.
		/// </summary>
		public zendador_wnd pBase=null;
		/// <summary>
		/// Non-null while this tile is split; most methods branch on it to decide whether pBase or
		/// pSplit is the child being shown.
		/// </summary>
		public SpecialSplitContainer pSplit=null;
		/// <summary>
		/// Set on tiles created during a drag; while true, DragEnter ignores them and timerDrag
		/// keeps checking the cursor; cleared when the drop completes.
		/// </summary>
		public bool bDragAndDrop = false;

		// parent can be zendador_ctrl or zendador_page
		public UserControl parent = null;
		/// <summary>
		/// True while pBase has been handed to the dialog's full-screen view and is no longer in
		/// this tile's Controls.
		/// </summary>
		private bool bIsFullScreen = false;

		#endregion

		#region XML-DATA
		private const string XML_TRUE="-1";
		private const string XML_FALSE="0";

		private const string xml_type="type";
		private const string xml_ctrl="ctrl";
		private const string xml_handle="handle";
		private const string xml_base="base";
		private const string xml_split="split";
		private const string xml_parent="parent";

		/// <summary>
		/// Handles read by LoadXml; DoLinking compares them with each link's handle to recover the
		/// window, split container and parent, skipping links whose handle is zero.
		/// </summary>
		private IntPtr iXmlHandle	= IntPtr.Zero;
		private IntPtr iBaseHandle	= IntPtr.Zero;
		private IntPtr iSplitHandle	= IntPtr.Zero;
		private IntPtr iParentHandle	= IntPtr.Zero;
		#endregion

		private System.ComponentModel.IContainer components = null;

		#region BUTTONS
		private XPButton btnClose;
		private System.Windows.Forms.Timer timerDrag;
		private System.Windows.Forms.Timer timerDelay10;
		public XPButton btnHorVer=null;
		private XPButton btnFullScreen;
		private XPButton btnProp;
		private XPButton btnRefresh;
		private XPButton btnPDF;
		#endregion

		/// <summary>
		/// -1 until the rotate button is first clicked, then 0 or 1; after an increment, reaching 2
		/// swaps the panel contents before the value wraps with modulo 2.
		/// </summary>
		private int iHorVerStatus=-1;

		#region CONSTRUCTOR/DESTRUCTOR
		#region CONSTRUCTORS
		private zendador_ctrl()
		{
		}

		/// <summary>
		/// Builds the element window for the control id; if that fails, the method returns before
		/// Construct, leaving the tile without buttons or a window.
		/// </summary>
		public zendador_ctrl(ZendadorControl parent, ZENDADOR_CTRLS ctrl_id, string title, int fibu_id)
		{
			Visible = global.GetVisibility();
			zendador_wnd pBase = zendador_wnd.CreateById(ctrl_id, true);
			if(pBase==null) return;

			Construct(parent, pBase); // pBase->SetParent( this )
			pBase.SetDefinitionID(fibu_id);
			pBase.lblTitle.Text = title;
		}

		/// <summary>
		/// Wraps an existing window; SetToSplit and a MOVE_CONTROL drop use this path.
		/// </summary>
		public zendador_ctrl( ZendadorControl parent, zendador_wnd pBase )
		{
			Visible = global.GetVisibility();
			Construct( parent, pBase );
		}
		#endregion

		/// <summary>
		/// Shared by the construction and the XML linking path. It builds the designer controls and
		/// sets the default button images. It then replaces them with the set matching
		/// IconSet.IconColor, using the green set for any other colour. Finally it wires the click
		/// handlers.
		/// </summary>
		private void DoOnConstructOrLinking()
		{
			InitializeComponent();
			this.btnRefresh.SetButtonImage(Properties.Resources.refresh);
			this.btnFullScreen.SetButtonImage(Properties.Resources.window);
			this.btnProp.SetButtonImage(Properties.Resources.gears);
			this.btnClose.SetButtonImage(Properties.Resources.zendador_ctrl_x);
			this.btnPDF.SetButtonImage(Properties.Resources.printer);
			switch(IconSet.IconColor)
			{
				case IconColor.Blue:
					this.btnRefresh.SetButtonImage(Properties.Resources.refresh_blue);
					this.btnFullScreen.SetButtonImage(Properties.Resources.window_blue);
					this.btnProp.SetButtonImage(Properties.Resources.gearwheel_blue);
					this.btnClose.SetButtonImage(Properties.Resources.navigate_cross_blue);
					this.btnPDF.SetButtonImage(Properties.Resources.printer_blue);
					break;
				case IconColor.Orange:
					this.btnRefresh.SetButtonImage(Properties.Resources.refresh_orange);
					this.btnFullScreen.SetButtonImage(Properties.Resources.window_orange);
					this.btnProp.SetButtonImage(Properties.Resources.gearwheel_orange);
					this.btnClose.SetButtonImage(Properties.Resources.navigate_cross_orange);
					this.btnPDF.SetButtonImage(Properties.Resources.printer_orange);
					break;
				case IconColor.Yellow:
					this.btnRefresh.SetButtonImage(Properties.Resources.refresh_yellow);
					this.btnFullScreen.SetButtonImage(Properties.Resources.window_yellow);
					this.btnProp.SetButtonImage(Properties.Resources.gearwheel_yellow);
					this.btnClose.SetButtonImage(Properties.Resources.navigate_cross_yellow);
					this.btnPDF.SetButtonImage(Properties.Resources.printer_yellow);
					break;
				case IconColor.White:
					this.btnRefresh.SetButtonImage(Properties.Resources.refresh_white);
					this.btnFullScreen.SetButtonImage(Properties.Resources.window_white);
					this.btnProp.SetButtonImage(Properties.Resources.gearwheel_white);
					this.btnClose.SetButtonImage(Properties.Resources.navigate_cross_white);
					this.btnPDF.SetButtonImage(Properties.Resources.printer_white);
					break;
				default:
					this.btnRefresh.SetButtonImage(Properties.Resources.refresh_green);
					this.btnFullScreen.SetButtonImage(Properties.Resources.window_green);
					this.btnProp.SetButtonImage(Properties.Resources.gearwheel_green);
					this.btnClose.SetButtonImage(Properties.Resources.navigate_cross_green);
					this.btnPDF.SetButtonImage(Properties.Resources.printer_green);
					break;
			}
			this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
			this.btnProp.Click += new EventHandler(this.btnProp_Click);
			this.btnFullScreen.Click += new EventHandler(this.btnFullScreen_Click);
			this.btnHorVer.Click += new EventHandler(this.btnHorVer_Click);
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
		}

		private void Construct(ZendadorControl parent, zendador_wnd pBase)
		{
			this.pBase = pBase;
			// Stays hidden until a drop completes; SetDragDropped, zendador_ctrl_DragDrop or
			// ResetToSingle make it visible again.
			pBase.Visible = false;

			this.parent = parent;
			// The window takes the parent's proxy, so the parent needs one before this runs.
			this.pBase.ZendadorProxy = parent.ZendadorProxy;
			DoOnConstructOrLinking();

			zendador.global.backcolor_mgr.Add( COLOR_ID.CONTROL, this );
			zendador.global.backcolor_mgr.Add( COLOR_ID.CONTROL, pBase );
			zendador.global.backcolor_mgr.Add( COLOR_ID.PAGE, this.btnHorVer );

			pBase.Location = new Point(0,0);
			pBase.Size = this.Size;
			// Anchoring on all four sides makes both tile and window stretch with their container.
			this.Anchor = pBase.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			pBase.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add( pBase );

			UpdateHorVerButton();

			this.Disposed += new EventHandler(this.OnDisposed);

			zendador_ctrl.controls.Add(this);

			ShowButtons(this.btnClose.Visible);
 		}

		/// <summary>
		/// Disposes the window only for an unsplit child tile whose window differs from its parent
		/// tile's, so a window still referenced by the parent survives; the tile leaves the
		/// registry in every case.
		/// </summary>
		private void OnDisposed(object sender, EventArgs e)
		{
			if(pSplit==null && parent is zendador_ctrl && ((zendador_ctrl)parent).pBase != pBase && !pBase.IsDisposed)
				pBase.Dispose();
			zendador_ctrl.controls.Remove(this);
		}
		#endregion

		#region CONTROL_EVENTS
		/// <summary>
		/// Walks up through parent tiles until one whose parent is a page, then compares that page
		/// with the given one.
		/// </summary>
		public bool BelongsToPage(zendador_page page)
		{
			zendador_ctrl par = this;
			while(!(par.parent is zendador_page))
				par = par.parent as zendador_ctrl;
			return par.parent == page;
		}

		/// <summary>
		/// Called on the split parent when a drop completes. It reveals the windows of the tiles in
		/// both panels that hold one tile, clears their drag flags, reveals its own window and
		/// posts CTRL_ADDED.
		/// </summary>
		public void SetDragDropped()
		{
			// find the control that is visible=false
			if(this.pSplit.Panel1.Controls.Count==1)
			{
				((zendador_ctrl)this.pSplit.Panel1.Controls[0]).pBase.Visible = true;
				((zendador_ctrl)this.pSplit.Panel1.Controls[0]).bDragAndDrop = false;
			}

			if(this.pSplit.Panel2.Controls.Count==1)
			{
				((zendador_ctrl)this.pSplit.Panel2.Controls[0]).pBase.Visible = true;
				((zendador_ctrl)this.pSplit.Panel2.Controls[0]).bDragAndDrop = false;
			}

			// change control back to base
			this.pBase.Visible = true;
			ZENDADOR_MSG.Post(ZENDADOR_MSGS.CTRL_ADDED, 0);
		}

		/// <summary>
		/// Turns a single tile into a split one, and returns at once if it is already split.
		/// GetAnchor is computed from the cursor and passed to the container, which hands back both
		/// panels. The current window moves into a new child tile in panel 1 and new_ctrl goes into
		/// panel 2. This tile's own buttons are hidden because the child tiles show theirs.
		/// </summary>
		public void SetToSplit(zendador_ctrl new_ctrl)
		{
			if(this.pSplit!=null) return;

			Panel new_panel_1, new_panel_2;
			AnchorStyles anchor = this.GetAnchor();
			pSplit = new SpecialSplitContainer(this, anchor, out new_panel_1, out new_panel_2);

			zendador_ctrl cp1 = new zendador_ctrl(this, pBase );
			// Flagged so DragEnter ignores this child while the drop is pending.
			cp1.bDragAndDrop = true;
			cp1.Size = new_panel_1.Size;
			new_panel_1.Controls.Add(cp1);

			new_ctrl.Size = new_panel_2.Size;
			new_panel_2.Controls.Add(new_ctrl);

			ShowButtons(false);

			this.Controls.Add(pSplit);
			this.Controls.Remove(pBase);
			UpdateHorVerButton();
		}

		public void ShowButtons(bool bShow)
		{
			// Refresh appears only when a window exists, the window asks for it, and buttons are
			// shown.
			btnRefresh.Visible = pBase!=null && pBase.ShowRefreshButton() && bShow;
			btnFullScreen.Visible = btnProp.Visible = btnClose.Visible = btnPDF.Visible = bShow;
		}

		/// <summary>
		/// Undoes a split. If remove holds this tile's window, the sibling's window becomes this
		/// tile's window, so a dragged-out tile leaves the other behind. timerDrag_Tick calls it
		/// with null, which keeps the original window. The container is disposed and the buttons
		/// shown again.
		/// </summary>
		public void ResetToSingle(zendador_ctrl remove)
		{
			if(pSplit!=null)
			{
				// okay, this removes the ControlOBJECT if it is in a split and we Drag'and'Drop it out..
				if(remove!=null && remove.pBase == pBase)
				{
					zendador_ctrl ctrl = GetTheOtherCtrl(remove.pBase);
					pBase = ctrl.pBase;
				}

				// reset to single container
				pBase.Size = this.Size;
				this.Controls.Add(pBase);
				this.Controls.Remove(pSplit);
				ShowButtons(true);
				pSplit.Dispose();
				pSplit = null;
				pBase.Visible = true;
			}
			UpdateHorVerButton();
		}

		/// <summary>
		/// Passes a window replacement up to every ancestor tile, since any of them may still refer
		/// to the window of the closed child.
		/// </summary>
		public void SetBaseRec(zendador_wnd deleted, zendador_wnd alive)
		{
			if(pBase==deleted) pBase = alive;
			if(parent is zendador_ctrl)
				((zendador_ctrl)parent).SetBaseRec(deleted, alive);
		}

		/// <summary>
		/// Called by a child tile being closed. The sibling (tobe_killed) gives up its content,
		/// either its window or, if it is split, its container, which is re-parented here along
		/// with both grandchild tiles. Example: this tile splits into A and B, with B split into C
		/// and D. Closing A leaves this tile holding B's container with C and D. Ancestors are told
		/// about the swapped window first, the old container is disposed, and CTRL_DELETED is
		/// posted.
		/// </summary>
		public void CloseChildControl(zendador_ctrl ctrl)
		{
			this.Controls.Remove(this.pBase);
			this.Controls.Remove(this.pSplit);
			SpecialSplitContainer del = this.pSplit;
			zendador_ctrl tobe_killed = GetTheOtherCtrl(ctrl.pBase);
			if(parent is zendador_ctrl)
				((zendador_ctrl)parent).SetBaseRec(ctrl.pBase, tobe_killed.pBase);

			pBase = tobe_killed.pBase;
			pSplit = tobe_killed.pSplit;
			pBase.Size = Size;
			if(pSplit!=null)
			{
				((zendador_ctrl)pSplit.Panel1.Controls[0]).parent = this;
				((zendador_ctrl)pSplit.Panel2.Controls[0]).parent = this;
				pSplit.parent = this;
				pSplit.Size = Size;

				Controls.Add(pSplit);
				ShowButtons(false);
			}
			else
			{
				Controls.Add(pBase);
				ShowButtons(true);
			}

			// Detached from the sibling before del is disposed, so disposing the old container and
			// its tiles leaves the promoted content alive.
			tobe_killed.Controls.Remove(pBase);
			tobe_killed.Controls.Remove(pSplit);

			del.Dispose();
			UpdateHorVerButton();

			ZENDADOR_MSG.Post(ZENDADOR_MSGS.CTRL_DELETED, 0);
		}

		public void UpdateHorVerButton()
		{
			//HACK
			// timer cause when Contruct is called, the splitter has not yet altered its
			// splitter distance to the actual width/height. and so this aligns the button
			// false
			// insted we move the btnRotate to idle position using hide
			btnHorVer.Visible=false;
			timerDelay10.Start();
		}

		public virtual void OnSetFullScreen()
		{
			pBase.OnSetFullScreen();
		}

		/// <summary>
		/// If the window is in full screen, asks the dialog to end it and takes the window back at
		/// this tile's size; the window's own closing logic runs in either case.
		/// </summary>
		public virtual void OnClosingFullScreen()
		{
			if(bIsFullScreen)
			{
				ZendaDorDlg.dlg.SetFullScreen(null, null);
				pBase.Size = this.Size;
				this.Controls.Add(pBase);
				bIsFullScreen = false;
			}
			pBase.OnClosingFullScreen();
		}

		#endregion

		/// <summary>
		/// Picks the edge nearest the cursor, using the cursor position as fractions of width and
		/// height. Example: fw=0.8, fh=0.3 lies in the upper right; 1-0.3=0.7 is not above 0.8, so
		/// it gives Right. fw=0.6, fh=0.1 gives Top because 0.9 &gt; 0.6. Ties go to Right or Left,
		/// and fw of exactly 0.5 counts as the left half.
		/// </summary>
		private AnchorStyles GetAnchor()
		{
			Point clientPosition = this.PointToClient   (Control.MousePosition);
			float fw = (float)clientPosition.X/(float)this.Width;
			float fh = (float)clientPosition.Y/(float)this.Height;
			if(fw>0.5) // more than half
			{
				if(fh>0.5) // more than half
				{
					if(fh>fw)
						return AnchorStyles.Bottom;
					else
						return AnchorStyles.Right;
				}
				else // less than half
				{
					if(1.0-fh>fw)
						return AnchorStyles.Top;
					else
						return AnchorStyles.Right;
				}
			}
			else // less than half
			{
				if(fh>0.5) // more than half
				{
					if(fh>1-fw)
						return AnchorStyles.Bottom;
					else
						return AnchorStyles.Left;
				}
				else // less than half
				{
					if(1.0-fh>1-fw)
						return AnchorStyles.Top;
					else
						return AnchorStyles.Left;
				}
			}
		}

		/// <summary>
		/// Returns the tile in the panel not holding window pnl. It returns null when unsplit, when
		/// a panel does not hold exactly one control, or when neither child holds pnl.
		/// </summary>
		private zendador_ctrl GetTheOtherCtrl(UserControl pnl)
		{
			if(pSplit==null)
				return null;
			if(pSplit.Panel1.Controls.Count!=1||pSplit.Panel2.Controls.Count!=1)
				return null;
			if(((zendador_ctrl)pSplit.Panel1.Controls[0]).pBase==pnl)
				return (zendador_ctrl)pSplit.Panel2.Controls[0];
			if(((zendador_ctrl)pSplit.Panel2.Controls[0]).pBase==pnl)
				return (zendador_ctrl)pSplit.Panel1.Controls[0];
			return null;
		}

		/// <summary>
		/// Runs once per UpdateHorVerButton and centres the button on the splitter line. For a
		/// horizontal split in a 314-wide tile with a 20-pixel button at distance 140, the location
		/// is (157-10, 140-10+2) = (147, 132). The image is replaced and repainted only when it
		/// differs.
		/// </summary>
		private void timerDelay10_Tick(object sender, System.EventArgs e)
		{
			// hack
			this.timerDelay10.Stop();
			if(pSplit==null)
			{
				btnHorVer.Visible=false;
				return;
			}

			if(pSplit.Orientation == Orientation.Horizontal)
			{
				this.btnHorVer.Location = new Point(
					this.Width/2-this.btnHorVer.Width/2,
					this.pSplit.SplitterDistance-this.btnHorVer.Height/2+2);
				if(this.btnHorVer.Image != Properties.Resources.window_split_hor)
				{
					this.btnHorVer.SetButtonImage(Properties.Resources.window_split_hor);
					this.btnHorVer.Refresh();
				}
			}
			else
			{
				this.btnHorVer.Location = new Point(
					this.pSplit.SplitterDistance-this.btnHorVer.Width/2+2,
					this.Height/2-this.btnHorVer.Height/2);
				if(this.btnHorVer.Image != Properties.Resources.window_split_ver)
				{
					this.btnHorVer.SetButtonImage(Properties.Resources.window_split_ver);
					this.btnHorVer.Refresh();
				}
			}
			this.btnHorVer.Visible = bShowToggleSplitButtons;
		}

		/// <summary>
		/// Each click turns the split by 90 degrees while keeping the splitter at the same
		/// fraction. Every second click, counted by iHorVerStatus, also mirrors the splitter
		/// distance and swaps the panel contents. Four clicks therefore cycle through all four
		/// arrangements. The first click seeds the counter from the current orientation.
		/// </summary>
		private void btnHorVer_Click(object sender, System.EventArgs e)
		{
			if(iHorVerStatus<0)
				iHorVerStatus = pSplit.Orientation==Orientation.Horizontal?1:0;
			if(pSplit!=null)
			{
				iHorVerStatus++;
				if(iHorVerStatus>=2)
				{
					// Mirrors the distance so each panel keeps its size after the swap: 80 in a
					// 300-high container becomes 220.
					pSplit.SplitterDistance = (pSplit.Orientation==Orientation.Horizontal?pSplit.Height:pSplit.Width)-pSplit.SplitterDistance;
					// swap controls
					Control first = pSplit.Panel1.Controls[0];
					Control second= pSplit.Panel2.Controls[0];

					pSplit.Panel1.Controls.Clear();
					pSplit.Panel2.Controls.Clear();

					// Each control is resized to its new panel before being added, since the
					// panels may differ in size.
					second.Size = pSplit.Panel1.Size;
					pSplit.Panel1.Controls.Add(second);
					first.Size = pSplit.Panel2.Size;
					pSplit.Panel2.Controls.Add(first);
				}
			}
			iHorVerStatus %= 2;
			#region HORIZONTAL->VERTICAL SWITCH
			if(pSplit==null)
			{
				btnHorVer.Visible=false;
				return;
			}

			if(pSplit.Orientation==Orientation.Horizontal)
			{
				double dFac = (double)pSplit.SplitterDistance/(double)this.Height;
				this.pSplit.Orientation = Orientation.Vertical;
				// Adding 0.5 before truncating rounds to nearest: 100 of height 200 gives 0.5, so
				// 314 wide becomes 157.
				this.pSplit.SplitterDistance = (int)(dFac*this.Width+0.5);
			}
			else
			{
				double dFac = (double)pSplit.SplitterDistance/(double)this.Width;
				this.pSplit.Orientation = Orientation.Horizontal;
				this.pSplit.SplitterDistance = (int)(dFac*this.Height+0.5);
			}
			UpdateHorVerButton();
			#endregion
		}

		#region EVENT-HANDLERS
		// cursor component
		public void zendador_ctrl_DragEnter(object sender, DragEventArgs e)
		{
			// Only ZendaDorDragDrop payloads are accepted. An unsplit tile not already in a drag
			// builds a tile for the item and splits around it. The new tile is either a new
			// element from the definitions list or a wrapper around a moved window.
			e.Effect = DragDropEffects.Move;
			if(!e.Data.GetDataPresent(typeof(ZendaDorDragDrop)))
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			if(this.bDragAndDrop==true || pSplit != null)
			   return;
			mut.WaitOne();

			ZendaDorDragDrop DaD = (ZendaDorDragDrop)e.Data.GetData(typeof(ZendaDorDragDrop));

			zendador_ctrl newctrl=null;
			// immitate Ctor
			if(DaD.op == ZendaDorDragDropOPs.ADD_CONTROL)
			    newctrl = new zendador_ctrl( this, (ZENDADOR_CTRLS)((zendador.def.VALRITOXmlDefinition)global.definitions.defs[DaD.param]).valrito_id, ((zendador.def.VALRITOXmlDefinition)global.definitions.defs[DaD.param]).name, ((zendador.def.VALRITOXmlDefinition)global.definitions.defs[DaD.param]).fibu_id);
			else if(DaD.op == ZendaDorDragDropOPs.MOVE_CONTROL)
                newctrl = new zendador_ctrl( this, DaD.ctrl );
			else
			{
				global.ShowZendaDorErrMsg("Unzulässiges Drag+Drop Event");
				return;
			}

			// Flagged so a further DragEnter on the new tile does nothing while the drop is
			// pending.
			newctrl.bDragAndDrop = true;
			SetToSplit(newctrl);

			// A direct drop completes at once with an even split along the longer side; otherwise
			// the new tile's timer undoes the split if the cursor leaves.
			if(DaD.bDirectDrop)
			{
				// Reaches this tile through SetDragDropped, revealing both windows, and refreshes
				// the new tile's window.
				newctrl.zendador_ctrl_DragDrop(sender, e);
				// set splitter distance 50%
				if(this.Height<this.Width)
				{
					pSplit.Orientation = Orientation.Vertical;
					pSplit.SplitterDistance = this.Width/2;
				}
				else
				{
					pSplit.Orientation = Orientation.Horizontal;
					pSplit.SplitterDistance = this.Height/2;
				}
			}
			else
				newctrl.timerDrag.Start();

			mut.ReleaseMutex();
		}

		public void zendador_ctrl_DragDrop(object sender, DragEventArgs e)
		{
			// A child tile asks its split parent to reveal both windows; a tile whose parent is
			// not a tile reveals its own window.
			if(!e.Data.GetDataPresent(typeof(ZendaDorDragDrop)))
				return;

			if(this.parent is zendador_ctrl)
				((zendador_ctrl)parent).SetDragDropped(); // induce parent to kill others visisble member attrib
			else
			{ // no parent, set back this visible
				this.pBase.Visible = true;
				this.bDragAndDrop = false;
			}

			if(pSplit!=null) return; // dont refresh becsause only one control will be refreshed!
			pBase.OnRefreshButtonClick(true);
		}

		// component
		void timerDrag_Tick(object sender, EventArgs e)
		{
			// Polls while the drop is pending: it restarts while the cursor is inside the tile's
			// rectangle. Once the cursor leaves, the parent removes the split with
			// ResetToSingle(null) and keeps its original window. It stops once the drop has
			// cleared the flag.
			timerDrag.Stop();

			if(!bDragAndDrop) return;

			// check if mouse is still inside control
			Point mouseAbsolute = Cursor.Position;
			Point ctrlOrigin = PointToScreen(Location);

			if(mouseAbsolute.X >=ctrlOrigin.X &&
				mouseAbsolute.Y >=ctrlOrigin.Y &&
				mouseAbsolute.X <ctrlOrigin.X+ Width &&
				mouseAbsolute.Y <ctrlOrigin.Y+ Height)
			{
				timerDrag.Start();
				return;
			}

			// remove ctrl2 from this:split
			((zendador_ctrl)parent).ResetToSingle(null);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Asks for confirmation, naming the element's title when there is a window. Removal is
			// then handed to the parent: a parent tile merges the sibling back, and a page handles
			// its own child.
			if(pBase==null)if(!global.ShowZendaDorQuestionMsg("Wollen Sie das Element wirklich entfernen?")) return;
			if(pBase!=null)if(!global.ShowZendaDorQuestionMsg("Wollen Sie das Element '"+pBase.lblTitle.Text+"' wirklich entfernen?")) return;

			if(pSplit!=null)
				ShowButtons(false);
			if(parent!=null)
			{
				if(parent is zendador_ctrl) // kill your self by telling the parent to do it
					((zendador_ctrl)parent).CloseChildControl(this);
				else if(parent is zendador_page) // kill your self by telling the parent to do it
					((zendador_page)parent).CloseChildControl();

			}
		}

		private void btnPDF_Click(object sender, System.EventArgs e)
		{
			// Opens a modal dialog for the current window.
			PdfAndPrint dlg = new PdfAndPrint(pBase);
			dlg.ShowDialog();
		}

		private void btnFullScreen_Click(object sender, EventArgs e)
		{
			// Moves the window into the dialog's full-screen view; OnClosingFullScreen takes it
			// back.
			if(pSplit!=null) btnFullScreen.Visible=false;
			if(!bIsFullScreen)
			{
				if(pSplit!=null)
					global.ShowZendaDorErrMsg("Split-Container darf nicht Full-Screen sein!");
				this.Controls.Remove(pBase);
				ZendaDorDlg.dlg.SetFullScreen(this, pBase);
				bIsFullScreen = true;
			}
		}
		#endregion

		#region LOAD/SAVE
		/// <summary>
		/// Writes the handles of this tile, its window, its split container (0 when unsplit) and
		/// its parent as attributes. It adds a split element filled by the container. DoLinking
		/// later matches these numbers against the link objects.
		/// </summary>
		public bool SaveXml(XmlDocument doc, XmlElement root_node)
		{
			root_node.SetAttribute(	zendador_ctrl.xml_handle,	  this.Handle.ToString());
			root_node.SetAttribute(	zendador_ctrl.xml_base,	  this.pBase.Handle.ToString());
			root_node.SetAttribute(	zendador_ctrl.xml_split,	  this.pSplit==null?"0":this.pSplit.Handle.ToString());
			root_node.SetAttribute(	zendador_ctrl.xml_parent,	  this.parent.Handle.ToString());
			if(this.pSplit!=null)
			{
				XmlElement ctrl = doc.CreateElement(zendador_ctrl.xml_split);
				pSplit.SaveXml( doc, ctrl );
				root_node.AppendChild(ctrl);
			}
			return true;
		}

		public XmlLinkObj LoadXml(XmlDocument doc, XmlNode ctrl_node)
		{
			// An attribute that does not parse as int makes the method return null. Other
			// attributes are ignored, and missing ones leave their handle at zero.
			int hnd;
			foreach(XmlAttribute attr in ctrl_node.Attributes)
			{
				if(attr.Name.CompareTo(zendador_ctrl.xml_handle)==0)
				{
					if(!int.TryParse(attr.Value, out hnd)) return null;
					this.iXmlHandle = new IntPtr(hnd);
				}
				else if(attr.Name.CompareTo(zendador_ctrl.xml_base)==0)
				{
					if(!int.TryParse(attr.Value, out hnd)) return null;
					this.iBaseHandle = new IntPtr(hnd);
				}
				else if(attr.Name.CompareTo(zendador_ctrl.xml_split)==0)
				{
					if(!int.TryParse(attr.Value, out hnd)) return null;
					this.iSplitHandle = new IntPtr(hnd);
				}
				else if(attr.Name.CompareTo(zendador_ctrl.xml_parent)==0)
				{
					if(!int.TryParse(attr.Value, out hnd)) return null;
					this.iParentHandle = new IntPtr(hnd);
				}
			}

			XmlLinkObj obj = new XmlLinkObj(iXmlHandle, this);
			return obj;
		}
		/// <summary>
		/// Second pass after all objects are loaded. It resolves the stored handles against the
		/// list, then repeats Construct's setup. It shows the linked split container if there is
		/// one, otherwise the window with buttons. It returns true in every case.
		/// </summary>
		public bool DoLinking(ArrayList linking)
		{
			foreach(XmlLinkObj link in linking)
			{
				if(link.handle == IntPtr.Zero) continue;
				if((IntPtr)link.handle == this.iBaseHandle)
					this.pBase = (zendador_wnd)link.Link();
				if((IntPtr)link.handle == this.iSplitHandle)
					this.pSplit = (SpecialSplitContainer)link.Link();
				if((IntPtr)link.handle == this.iParentHandle)
					this.parent = (UserControl)link.Link();
			}
			DoOnConstructOrLinking();
			zendador.global.backcolor_mgr.Add( COLOR_ID.CONTROL, this );
			zendador.global.backcolor_mgr.Add( COLOR_ID.CONTROL, pBase );
			zendador.global.backcolor_mgr.Add( COLOR_ID.PAGE, this.btnHorVer );

			pBase.Location = new Point(0,0);
			pBase.Size = this.Size;
			this.Anchor = pBase.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
			pBase.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add( pSplit==null?(Control)pBase:pSplit );
			ShowButtons(pSplit==null);

			UpdateHorVerButton();

			this.Disposed += new EventHandler(this.OnDisposed); // cause controls for single elements are registered end deregistered on the fly

			zendador_ctrl.controls.Add( this );

			return true;
		}
		#endregion

		/// <summary>
		/// Recomputes sizes down the tree. A tile directly under a page takes the page's size; a
		/// split tile hands on to its container, which also re-attaches events. An unsplit tile
		/// sizes its window.
		/// </summary>
		public void ResetSizeRec()
		{
			// son (respectively only size)
			if(parent is zendador_page)
			{
				Size = parent.Size;
			}

			// parent
			if(pSplit!=null)
			{
				pSplit.ResetSizeRec();
				pSplit.SetParentEvents();
			}
			else
			{
				pBase.Size = Size;
			}
		}

		private void btnProp_Click(object sender, EventArgs e)
		{
			pBase.ShowPropDlg();
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			pBase.OnRefreshButtonClick(true);
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timerDrag = new System.Windows.Forms.Timer(this.components);
			this.timerDelay10 = new System.Windows.Forms.Timer(this.components);
			this.btnPDF = new zendador.XPButton();
			this.btnRefresh = new zendador.XPButton();
			this.btnProp = new zendador.XPButton();
			this.btnFullScreen = new zendador.XPButton();
			this.btnHorVer = new zendador.XPButton();
			this.btnClose = new zendador.XPButton();
			this.SuspendLayout();
			// 
			// timerDrag
			// 
			this.timerDrag.Tick += new System.EventHandler(this.timerDrag_Tick);
			// 
			// timerDelay10
			// 
			this.timerDelay10.Tick += new System.EventHandler(this.timerDelay10_Tick);
			// 
			// btnPDF
			// 
			this.btnPDF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPDF.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnPDF.Location = new System.Drawing.Point(256, 2);
			this.btnPDF.Name = "btnPDF";
			this.btnPDF.Size = new System.Drawing.Size(18, 18);
			this.btnPDF.TabIndex = 5;
			this.btnPDF.Text = "PDF & Druck...";
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnRefresh.Location = new System.Drawing.Point(218, 2);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(18, 18);
			this.btnRefresh.TabIndex = 0;
			this.btnRefresh.Text = "Aktualisieren";
			// 
			// btnProp
			// 
			this.btnProp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnProp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnProp.Location = new System.Drawing.Point(237, 2);
			this.btnProp.Name = "btnProp";
			this.btnProp.Size = new System.Drawing.Size(18, 18);
			this.btnProp.TabIndex = 1;
			this.btnProp.Text = "Eigenschaften";
			// 
			// btnFullScreen
			// 
			this.btnFullScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFullScreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnFullScreen.Location = new System.Drawing.Point(275, 2);
			this.btnFullScreen.Name = "btnFullScreen";
			this.btnFullScreen.Size = new System.Drawing.Size(18, 18);
			this.btnFullScreen.TabIndex = 2;
			this.btnFullScreen.Text = "Vollbild";
			// 
			// btnHorVer
			// 
			this.btnHorVer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnHorVer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnHorVer.Location = new System.Drawing.Point(154, 131);
			this.btnHorVer.Name = "btnHorVer";
			this.btnHorVer.Size = new System.Drawing.Size(20, 20);
			this.btnHorVer.TabIndex = 4;
			this.btnHorVer.Text = "Rotieren";
			this.btnHorVer.Visible = false;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnClose.Location = new System.Drawing.Point(294, 2);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(18, 18);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "Element entfernen";
			// 
			// zendador_ctrl
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.Controls.Add(this.btnPDF);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.btnProp);
			this.Controls.Add(this.btnFullScreen);
			this.Controls.Add(this.btnHorVer);
			this.Controls.Add(this.btnClose);
			this.Name = "zendador_ctrl";
			this.Size = new System.Drawing.Size(314, 284);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.zendador_ctrl_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.zendador_ctrl_DragEnter);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace zendador
{
	/// <summary>
	/// One register of the cockpit. It holds at most one tile (ctrl), which splits further as
	/// windows are dropped on it; an empty page takes the first drop itself.
	/// </summary>
	public class zendador_page : ZendadorControl
	{
		public int id;
		private string name = string.Empty;
		public zendador_ctrl ctrl = null;
		public ToolStripButton toolStripButton = new ToolStripButton();

		private IntPtr iXmlCtrlHandle = IntPtr.Zero;

		public zendador_page(int id, string title)
		{
			this.id = id;
			toolStripButton.Click += new EventHandler(toolStripButton_Click);
			SetName(title);
			AllowDrop = true;
			DragEnter += new DragEventHandler(zendador_page_DragEnter);
			DragDrop += new DragEventHandler(zendador_page_DragDrop);
			global.backcolor_mgr.Add(COLOR_ID.PAGE, this);
		}

		public string GetName()
		{
			return name;
		}

		public void SetName(string name)
		{
			this.name = name;
			toolStripButton.Text = name;
			if (ZendaDorDlg.dlg != null)
				ZendaDorDlg.dlg.tabs_ctrl.Refresh();
		}

		private void toolStripButton_Click(object sender, EventArgs e)
		{
			ZendaDorDlg.SelectPage(this);
		}

		private void SetCtrl(zendador_ctrl ctrl)
		{
			this.ctrl = ctrl;
			ctrl.Location = new Point(0, 0);
			ctrl.Size = Size;
			ctrl.Anchor = Const.all_anchor;
			Controls.Add(ctrl);
		}

		/// <summary>
		/// The tile closes itself through its page; the page is then empty again.
		/// </summary>
		public void CloseChildControl()
		{
			zendador_ctrl del = ctrl;
			ctrl = null;
			Controls.Remove(del);
			del.Dispose();
			ZENDADOR_MSG.Post(ZENDADOR_MSGS.CTRL_DELETED, 0);
		}

		public void ResetSizeRec()
		{
			if (ctrl != null)
				ctrl.ResetSizeRec();
		}

		public void zendador_page_DragEnter(object sender, DragEventArgs e)
		{
			// A page with a tile leaves the drop to the tile.
			if (ctrl != null || !e.Data.GetDataPresent(typeof(ZendaDorDragDrop)))
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			e.Effect = DragDropEffects.Move;
			if (((ZendaDorDragDrop)e.Data.GetData(typeof(ZendaDorDragDrop))).bDirectDrop)
				zendador_page_DragDrop(sender, e);
		}

		private void zendador_page_DragDrop(object sender, DragEventArgs e)
		{
			if (ctrl != null || !e.Data.GetDataPresent(typeof(ZendaDorDragDrop)))
				return;

			ZendaDorDragDrop DaD = (ZendaDorDragDrop)e.Data.GetData(typeof(ZendaDorDragDrop));
			zendador_ctrl newctrl;
			if (DaD.op == ZendaDorDragDropOPs.ADD_CONTROL)
			{
				def.VALRITOXmlDefinition definition = (def.VALRITOXmlDefinition)global.definitions.defs[DaD.param];
				newctrl = new zendador_ctrl(this, (ZENDADOR_CTRLS)definition.valrito_id, definition.name, definition.fibu_id);
			}
			else
				newctrl = new zendador_ctrl(this, DaD.ctrl);

			SetCtrl(newctrl);
			DaD.bDropped = true;
			// Shows the view and refreshes it, as a drop on a tile does.
			newctrl.zendador_ctrl_DragDrop(sender, e);
			ZENDADOR_MSG.Post(ZENDADOR_MSGS.CTRL_ADDED, 0);
		}

		#region LOAD/SAVE
		/// <summary>
		/// The page is stored under its own handle, which its tile names as parent, and names
		/// its tile by handle ("0" for none).
		/// </summary>
		public bool SaveXml(XmlDocument doc, XmlElement node)
		{
			node.SetAttribute("id", id.ToString());
			node.SetAttribute(XmlConstText.name, name);
			node.SetAttribute(XmlConstText.handle, Handle.ToString());
			node.SetAttribute(XmlConstText.ctrl, ctrl == null ? "0" : ctrl.Handle.ToString());
			return true;
		}

		public static XmlLinkObj CreateFromXml(XmlDocument doc, XmlNode node, IZendadorProxy zendadorProxy)
		{
			int id = 0, hnd = 0, ctrl_hnd = 0;
			string name = XmlConstText.unbenannt;
			foreach (XmlAttribute attr in node.Attributes)
			{
				if (attr.Name.CompareTo("id") == 0)
					int.TryParse(attr.Value, out id);
				else if (attr.Name.CompareTo(XmlConstText.name) == 0)
					name = attr.Value;
				else if (attr.Name.CompareTo(XmlConstText.handle) == 0)
					int.TryParse(attr.Value, out hnd);
				else if (attr.Name.CompareTo(XmlConstText.ctrl) == 0)
					int.TryParse(attr.Value, out ctrl_hnd);
			}
			zendador_page page = new zendador_page(id, name);
			page.ZendadorProxy = zendadorProxy;
			page.iXmlCtrlHandle = new IntPtr(ctrl_hnd);
			return new XmlLinkObj(new IntPtr(hnd), page);
		}

		public void DoLinking(ArrayList linking)
		{
			foreach (XmlLinkObj link in linking)
			{
				if (link.handle != IntPtr.Zero && link.handle == iXmlCtrlHandle)
					SetCtrl((zendador_ctrl)link.Link());
			}
		}
		#endregion
	}
}

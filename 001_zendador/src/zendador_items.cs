using System;
using System.Drawing;
using System.Windows.Forms;

namespace zendador
{
	/// <summary>
	/// Tool window listing the loaded definitions. An item dragged onto a page or tile adds its
	/// window there; a double click adds it to the page shown.
	/// </summary>
	public class zendador_items : Form
	{
		private static zendador_items dlg = null;

		public static IntPtr CreateItemsDlg()
		{
			if (dlg == null)
				dlg = new zendador_items();
			return dlg.Handle;
		}

		public static void ShowItemsDlg()
		{
			CreateItemsDlg();
			dlg.FillList();
			dlg.Show();
			dlg.BringToFront();
		}

		public static void CloseItemsDlg()
		{
			if (dlg == null)
				return;
			zendador_items del = dlg;
			dlg = null;
			del.Close();
			del.Dispose();
		}

		public ListBox list;
		private Rectangle dragBox = Rectangle.Empty;

		public zendador_items()
		{
			list = new ListBox();
			list.Dock = DockStyle.Fill;
			list.IntegralHeight = false;
			list.MouseDown += new MouseEventHandler(list_MouseDown);
			list.MouseMove += new MouseEventHandler(list_MouseMove);
			list.DoubleClick += new EventHandler(list_DoubleClick);
			Controls.Add(list);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Location = global.grundeinstellungen.GetDlgLocation(Name = "zendador_items", Location);
			Size = global.grundeinstellungen.GetDlgSize(Name, new Size(220, 320));
			Text = "Elemente";
			FillList();
		}

		/// <summary>
		/// One line per definition, in the order of the definition file; the line index is the
		/// index into global.definitions.defs that the drop reads.
		/// </summary>
		public void FillList()
		{
			list.Items.Clear();
			foreach (def.VALRITOXmlDefinition definition in global.definitions.defs)
				list.Items.Add(definition.name);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			global.grundeinstellungen.SetDlgLocation(Name, Location);
			global.grundeinstellungen.SetDlgSize(Name, Size);
			// Closing by the user only hides the window, so the host's handle stays valid.
			if (dlg == this && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}

		private void list_MouseDown(object sender, MouseEventArgs e)
		{
			dragBox = Rectangle.Empty;
			if (e.Button != MouseButtons.Left || list.IndexFromPoint(e.Location) < 0)
				return;
			Size sz = SystemInformation.DragSize;
			dragBox = new Rectangle(new Point(e.X - sz.Width / 2, e.Y - sz.Height / 2), sz);
		}

		private void list_MouseMove(object sender, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) == 0 || dragBox == Rectangle.Empty || dragBox.Contains(e.X, e.Y))
				return;
			dragBox = Rectangle.Empty;
			if (list.SelectedIndex >= 0)
				list.DoDragDrop(new ZendaDorDragDrop(ZendaDorDragDropOPs.ADD_CONTROL, list.SelectedIndex, false), DragDropEffects.Move);
		}

		private void list_DoubleClick(object sender, EventArgs e)
		{
			AddToPage(list.SelectedIndex);
		}

		/// <summary>
		/// Drops the item directly on the selected page: an empty page takes it, otherwise its
		/// first single tile splits in half.
		/// </summary>
		public void AddToPage(int index)
		{
			if (index < 0 || ZendaDorDlg.dlg == null || ZendaDorDlg.pages.Count == 0)
				return;
			zendador_page page = (zendador_page)ZendaDorDlg.pages[ZendaDorDlg.dlg.tabs_ctrl.GetSelection()];
			ZendaDorDragDrop DaD = new ZendaDorDragDrop(ZendaDorDragDropOPs.ADD_CONTROL, index, true);
			DragEventArgs args = new DragEventArgs(DaD, 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
			if (page.ctrl == null)
			{
				page.zendador_page_DragEnter(this, args);
				return;
			}
			zendador_ctrl ctrl = page.ctrl;
			while (ctrl.pSplit != null)
				ctrl = (zendador_ctrl)ctrl.pSplit.Panel1.Controls[0];
			ctrl.zendador_ctrl_DragEnter(this, args);
		}
	}
}

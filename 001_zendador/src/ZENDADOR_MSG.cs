using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace zendador
{
	/// <summary>
	/// Sends the cockpit's requests to the host window hwndFibu as message iMsg; wParam is the
	/// ZENDADOR_MSGS value, lParam an int, a text buffer or a structure. Send waits for the host,
	/// Post only queues.
	/// </summary>
	public static class ZENDADOR_MSG
	{
		public static int iMsg;
		public static IntPtr hwndFibu;

		[DllImport("USER32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("USER32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, StringBuilder lParam);

		[DllImport("USER32.dll", CharSet = CharSet.Unicode, EntryPoint = "PostMessageW")]
		private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		public static int Send(ZENDADOR_MSGS msg, int param)
		{
			return SendMessage(hwndFibu, iMsg, new IntPtr((int)msg), new IntPtr(param)).ToInt32();
		}

		/// <summary>
		/// The host may rewrite the buffer; its answer is read from the same StringBuilder.
		/// </summary>
		public static int Send(ZENDADOR_MSGS msg, StringBuilder text)
		{
			return SendMessage(hwndFibu, iMsg, new IntPtr((int)msg), text).ToInt32();
		}

		public static int Send(ZENDADOR_MSGS msg, MESSAGING_BASE info)
		{
			return SendStruct(msg, info);
		}

		public static int Send(ZENDADOR_MSGS msg, DRILLDOWN_INFO info)
		{
			return SendStruct(msg, info);
		}

		public static bool Post(ZENDADOR_MSGS msg, int param)
		{
			return PostMessage(hwndFibu, iMsg, new IntPtr((int)msg), new IntPtr(param));
		}

		/// <summary>
		/// The structure is laid out by its runtime type, so a REFRESH_TABLE_INFO passed as
		/// MESSAGING_BASE keeps its fibu_info. The copy lives only while the host handles the message.
		/// </summary>
		private static int SendStruct(ZENDADOR_MSGS msg, object info)
		{
			IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(info));
			try
			{
				Marshal.StructureToPtr(info, p, false);
				int ret = SendMessage(hwndFibu, iMsg, new IntPtr((int)msg), p).ToInt32();
				Marshal.DestroyStructure(p, info.GetType());
				return ret;
			}
			finally
			{
				Marshal.FreeHGlobal(p);
			}
		}
	}

	/// <summary>
	/// Which definition (fibu_id) and which window (wnd_id) a request is about.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public class MESSAGING_BASE
	{
		public int fibu_id = -1;
		public int wnd_id = -1;
	}

	/// <summary>
	/// REFRESH_DATA request of a table; fibu_info holds the values of its input boxes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public class REFRESH_TABLE_INFO : MESSAGING_BASE
	{
		public string fibu_info = string.Empty;

		public REFRESH_TABLE_INFO()
		{
		}

		public REFRESH_TABLE_INFO(string fibu_info)
		{
			this.fibu_info = fibu_info;
		}
	}

	/// <summary>
	/// What the mouse touched (item) and how (aktion), with the window's ids and texts.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public class DRILLDOWN_INFO
	{
		public DRILLDOWN_ITEMS item;
		public DRILLDOWN_AKTION aktion;
		public int fibu_id;
		public int valrito_id;
		public int wnd_id;
		public string titel = string.Empty;
		public string aktualisierung = string.Empty;
		public string item_info = string.Empty;
		public string properties = string.Empty;
	}

	/// <summary>
	/// Reports hover, clicks and leaving of a control to the host as DRILLDOWN messages. On a
	/// window title it also starts moving the window by drag and drop.
	/// </summary>
	public class Drilldown
	{
		private DRILLDOWN_ITEMS item;
		private Control ctrl;
		private Drilldownable drilldownable;
		private Rectangle dragBox = Rectangle.Empty;

		public Drilldown(DRILLDOWN_ITEMS item, Control ctrl, Drilldownable drilldownable)
		{
			this.item = item;
			this.ctrl = ctrl;
			this.drilldownable = drilldownable;
			ctrl.MouseEnter += delegate { Send(DRILLDOWN_AKTION.HOVER); };
			ctrl.MouseLeave += delegate { Send(DRILLDOWN_AKTION.EXIT); };
			ctrl.MouseClick += OnMouseClick;
			if (item == DRILLDOWN_ITEMS.TITEL)
			{
				ctrl.MouseDown += OnMouseDown;
				ctrl.MouseUp += delegate { dragBox = Rectangle.Empty; };
				ctrl.MouseMove += OnMouseMove;
			}
		}

		private zendador_wnd GetWnd()
		{
			Control c = ctrl;
			while (c != null && !(c is zendador_wnd))
			{
				c = c.Parent;
			}
			return c as zendador_wnd;
		}

		private void OnMouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Send(DRILLDOWN_AKTION.KLICK_L);
			}
			else if (e.Button == MouseButtons.Right)
			{
				Send(DRILLDOWN_AKTION.KLICK_R);
			}
			else if (e.Button == MouseButtons.Middle)
			{
				Send(DRILLDOWN_AKTION.KLICK_M);
			}
		}

		private void Send(DRILLDOWN_AKTION aktion)
		{
			zendador_wnd wnd = GetWnd();
			if (wnd == null || wnd.definition == null)
			{
				return;
			}
			DRILLDOWN_INFO info = new DRILLDOWN_INFO();
			info.item = item;
			info.aktion = aktion;
			wnd.GetDrilldownInfo(info);
			if (drilldownable != null && drilldownable != wnd)
			{
				drilldownable.GetDrilldownInfo(info);
			}
			ZENDADOR_MSG.Send(ZENDADOR_MSGS.DRILLDOWN, info);
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			Size sz = SystemInformation.DragSize;
			dragBox = new Rectangle(new Point(e.X - sz.Width / 2, e.Y - sz.Height / 2), sz);
		}

		/// <summary>
		/// Dragging the title moves the window: a tile that takes it splits, and once the drop
		/// is committed the tile it came from closes.
		/// </summary>
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) == 0 || dragBox == Rectangle.Empty || dragBox.Contains(e.X, e.Y))
			{
				return;
			}
			dragBox = Rectangle.Empty;
			zendador_wnd wnd = GetWnd();
			zendador_ctrl source = wnd == null ? null : wnd.Parent as zendador_ctrl;
			if (source == null)
			{
				return;
			}
			wnd.OnDragAndDrop();
			ctrl.DoDragDrop(new ZendaDorDragDrop(wnd), DragDropEffects.Move);
			wnd.OnEndDragAndDrop();
			zendador_ctrl target = wnd.Parent as zendador_ctrl;
			if (target != null && target != source && !target.bDragAndDrop)
			{
				if (source.parent is zendador_ctrl)
				{
					// Detached first, so the closing tile does not dispose the view it gave away.
					zendador_ctrl parent = (zendador_ctrl)source.parent;
					source.parent = null;
					parent.CloseChildControl(source);
				}
				else if (source.parent is zendador_page)
				{
					((zendador_page)source.parent).CloseChildControl();
				}
			}
		}
	}

	/// <summary>
	/// Proxy for a host that passes none (InitRewe): balances are asked for with GET_SALDO.
	/// </summary>
	public class ZendadorLegacyMessageProxy : IZendadorProxy
	{
		/// <summary>
		/// The request is "account;1" with preview or "account;0" without; the host answers with
		/// the balance in invariant notation, e.g. "-1234.50". No answer gives decimal.MinValue,
		/// which the light shows as not set.
		/// </summary>
		public decimal GetSaldo(string sKnr, bool bVorschau)
		{
			StringBuilder b = new StringBuilder(sKnr + ";" + (bVorschau ? "1" : "0"), 64);
			ZENDADOR_MSG.Send(ZENDADOR_MSGS.GET_SALDO, b);
			decimal saldo;
			if (!decimal.TryParse(b.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out saldo))
			{
				return decimal.MinValue;
			}
			return saldo;
		}

		/// <summary>
		/// The message set has no question for the preview, so this host offers none.
		/// </summary>
		public bool CanAmpelVorschau()
		{
			return false;
		}
	}
}

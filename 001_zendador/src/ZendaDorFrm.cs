using System.Drawing;
using System.Windows.Forms;

namespace zendador
{
	/// <summary>
	/// Borderless window that InitEF hands to the host as a child; ZendaDorDlg fills it.
	/// </summary>
	public class ZendaDorFrm : Form
	{
		public ZendaDorFrm(IZendadorProxy zendadorProxy)
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			ZendaDorDlg.CreateDialog();
			ZendaDorDlg.dlg.ZendadorProxy = zendadorProxy;
			ClientSize = ZendaDorDlg.dlg.Size;
			ZendaDorDlg.dlg.Dock = DockStyle.Fill;
			// Docked, the dialog keeps the size its layout sets (LoadXml) only when the frame takes it.
			ZendaDorDlg.dlg.SizeChanged += (s, e) => ClientSize = ((Control)s).Size;
			Controls.Add(ZendaDorDlg.dlg);
		}
	}
}

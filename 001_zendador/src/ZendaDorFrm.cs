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
			Controls.Add(ZendaDorDlg.dlg);
		}
	}
}

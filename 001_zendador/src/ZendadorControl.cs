using System.Windows.Forms;

namespace zendador
{
	/// <summary>
	/// Base of the cockpit's controls that hand the host's proxy on to what they create.
	/// </summary>
	public class ZendadorControl : UserControl
	{
		public IZendadorProxy ZendadorProxy { get; set; }
	}
}

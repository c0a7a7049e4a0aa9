/*
 * CheckBox list element with simple name and value accessors and a method that shifts it right.
 */
using System.Drawing;
using System.Windows.Forms;

namespace zendador
{
	/// <summary>
	/// Summary description for CtrlListElementCb.
	/// </summary>
	public class CtrlListElementCb : System.Windows.Forms.CheckBox
	{
		public void SetName(string name)
		{
			this.Text = name;
		}

        public void SetValue(bool val)
		{
			this.Checked = val;
		}

        public bool GetValue()
		{
			return this.Checked;
		}

		public void SetTxtX(int x)
		{
			// Moves right by x and shrinks by x, so the right edge stays put: width 163 with x 20
			// gives left 20 and width 143.
			this.Location = new System.Drawing.Point(x,this.Location.Y);
			this.Size = new System.Drawing.Size(this.Width-x,this.Height);
		}
	}
}

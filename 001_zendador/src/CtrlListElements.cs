using System;
using System.Collections;
using System.Windows.Forms;

namespace zendador
{
	/// <summary>
	/// Input rows built from a definition's input_boxes, e.g. "txt1$Jahr;cmb3$Kostenstelle;
	/// num2$Anzahl$1$10;cb4$Mit Vorjahr": the prefix picks the row type (text, combo box, number
	/// with optional minimum and maximum, check box), the number is its id and the text after '$'
	/// its label. The values travel as one ';'-separated string in the same order, which is the
	/// position GetCmbIndexByID reports.
	/// </summary>
	public class CtrlListElements : UserControl
	{
		const int iZeilenAbstand = 3;
		private ArrayList elements = new ArrayList();

		public CtrlListElements(string inputBoxes, int width)
		{
			Width = width;
			int y = 0;
			foreach (string box in inputBoxes.Split(Const.semi_split, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = box.Split(Const.dollar_split);
				string name = parts.Length > 1 ? parts[1] : string.Empty;
				Control c;
				if (parts[0].StartsWith("txt"))
				{
					CtrlListElementTxt txt = new CtrlListElementTxt();
					txt.SetName(name);
					txt.SetValidationID(int.Parse(parts[0].Substring(3)));
					c = txt;
				}
				else if (parts[0].StartsWith("cmb"))
				{
					CtrlListElementCmb cmb = new CtrlListElementCmb();
					cmb.SetName(name);
					cmb.SetCmbID(int.Parse(parts[0].Substring(3)));
					c = cmb;
				}
				else if (parts[0].StartsWith("num"))
				{
					CtrlListElementNum num = new CtrlListElementNum();
					num.SetName(name);
					num.SetValidationID(int.Parse(parts[0].Substring(3)));
					if (parts.Length > 3)
					{
						num.SetMinValue(int.Parse(parts[2]));
						num.SetMaxValue(int.Parse(parts[3]));
					}
					c = num;
				}
				else if (parts[0].StartsWith("cb"))
				{
					CtrlListElementCb cb = new CtrlListElementCb();
					cb.SetName(name);
					c = cb;
				}
				else
					throw new Exception("Unzulässiges Eingabefeld: " + box);

				c.Location = new System.Drawing.Point(0, y);
				c.Width = width;
				c.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				c.TabIndex = elements.Count;
				y += c.Height + iZeilenAbstand;
				elements.Add(c);
				Controls.Add(c);
			}
			Height = y;

			// All inputs start right of the widest label.
			int x = 0;
			foreach (Control c in elements)
			{
				if (c is CtrlListElementTxt) x = Math.Max(x, ((CtrlListElementTxt)c).GetTxtX());
				else if (c is CtrlListElementCmb) x = Math.Max(x, ((CtrlListElementCmb)c).GetCmbX());
				else if (c is CtrlListElementNum) x = Math.Max(x, ((CtrlListElementNum)c).GetTxtX());
			}
			foreach (Control c in elements)
			{
				if (c is CtrlListElementTxt) ((CtrlListElementTxt)c).SetTxtX(x);
				else if (c is CtrlListElementCmb) ((CtrlListElementCmb)c).SetCmbX(x);
				else if (c is CtrlListElementNum) ((CtrlListElementNum)c).SetTxtX(x);
				else ((CtrlListElementCb)c).SetTxtX(x);
			}
		}

		/// <summary>
		/// Values beyond the rows are ignored; missing ones leave the rows as they are.
		/// </summary>
		public void SetValues(string values)
		{
			string[] vals = values.Split(Const.semi_split);
			for (int i = 0; i < vals.Length && i < elements.Count; i++)
			{
				object c = elements[i];
				if (c is CtrlListElementTxt) ((CtrlListElementTxt)c).SetValue(vals[i]);
				else if (c is CtrlListElementCmb) ((CtrlListElementCmb)c).SetValue(vals[i]);
				else if (c is CtrlListElementNum)
				{
					int n;
					if (int.TryParse(vals[i], out n))
						((CtrlListElementNum)c).SetValue(n);
				}
				else ((CtrlListElementCb)c).SetValue(vals[i].CompareTo(XmlConstText.TRUE) == 0);
			}
		}

		/// <summary>
		/// Null as soon as one text row fails its validation.
		/// </summary>
		public string GetValues()
		{
			string[] vals = new string[elements.Count];
			for (int i = 0; i < vals.Length; i++)
			{
				object c = elements[i];
				string val;
				if (c is CtrlListElementTxt) val = ((CtrlListElementTxt)c).GetValue();
				else if (c is CtrlListElementCmb) val = ((CtrlListElementCmb)c).GetValue();
				else if (c is CtrlListElementNum) val = ((CtrlListElementNum)c).GetValue();
				else val = ((CtrlListElementCb)c).GetValue() ? XmlConstText.TRUE : XmlConstText.FALSE;
				if (val == null)
					return null;
				vals[i] = val;
			}
			return string.Join(";", vals);
		}
	}
}

/*
 * Holds chart data as groups of elements. Each new element adds itself to one group, then
 * recomputes the x and y sums, maxima and minima over every element in every group, returning them
 * through the ref parameters. It also refreshes each element's percentage of the x sum and its pie
 * angle.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace zendador {
//**********************************************************************************************
internal class DiagrammElements {
	#region Felder
	public int iElementAnz;
	public string sElementsText = string.Empty;
	public ArrayList list = new ArrayList();
	#endregion
}

//**********************************************************************************************
internal class DiagrammElement {
	#region Felder
	public decimal wert_x;
	public decimal wert_y;
	public string bezeichnung;
	public Color farbe;
	public Brush brush;
	public float von360;
	public float prozent;
	#endregion

	/// <summary>
	/// elemente may hold only DiagrammElements, and iNr must be a valid index into it; each call
	/// rescans all elements already added.
	/// </summary>
	public DiagrammElement(int iNr, ref ArrayList elemente, ref decimal dSummeX, ref decimal dMaxwertX, ref decimal dMinwertX, ref decimal dSummeY, ref decimal dMaxwertY, ref decimal dMinwertY, decimal wert_x, decimal wert_y, string bezeichnung, Color farbe) {
		this.wert_x = wert_x;
		this.wert_y = wert_y;
		this.bezeichnung = bezeichnung;
		// Alpha 150 makes the fill partly transparent.
		this.farbe = Color.FromArgb(150, farbe);
		brush = new Pen(this.farbe).Brush;
		(elemente[iNr] as DiagrammElements).list.Add(this);

		// Summe, Maxima und Minima x und y bilden
		dMaxwertX = 0.0m;
		// Minima start at decimal.MaxValue so the first element lowers them; maxima start at zero,
		// so all-negative values leave a maximum of 0.
		dMinwertX = decimal.MaxValue;
		dMaxwertY = 0.0m;
		dMinwertY = decimal.MaxValue;
		dSummeX = 0.0m;
		dSummeY = 0.0m;
		foreach (DiagrammElements elements in elemente) {
			foreach (DiagrammElement element in elements.list) {
				if (element.wert_x > dMaxwertX) {
					dMaxwertX = element.wert_x;
				}

				if (element.wert_y > dMaxwertY) {
					dMaxwertY = element.wert_y;
				}

				if (element.wert_x < dMinwertX) {
					dMinwertX = element.wert_x;
				}

				if (element.wert_y < dMinwertY) {
					dMinwertY = element.wert_y;
				}

				dSummeX += element.wert_x;
				dSummeY += element.wert_y;
			}
		}

		// Prozent und Winkel pro Element berechnen
		foreach (DiagrammElements datac in elemente) {
			foreach (DiagrammElement o in datac.list) {
				// A zero x sum would throw on decimal division, so every share becomes 0.
				if (dSummeX != 0.0m) {
					o.prozent = (float)(o.wert_x / dSummeX * 100.0m);
				} else {
					o.prozent = 0.0f;
				}
				// For x values 30 and 10 the sum is 40, giving 75% and 25%, that is 270 and 90
				// degrees.
				o.von360 = o.prozent * 3.6f;
			}
		}
	}
}

//**********************************************************************************************
internal class Achseninfo {
	#region Felder
	public decimal first;
	public decimal last;
	public decimal range;
	public decimal schritt;
	public int schritte;
	public float abstand;
	public float zeroX;
	public float zeroY;
	#endregion
}

} // Ende namespace zendador

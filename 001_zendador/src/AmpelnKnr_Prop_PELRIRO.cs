using System.Windows.Forms;

namespace zendador
{
	/// <summary>
	/// AmpelnKnr_Prop for the client software (global.bIsREWE), whose lights are captioned with
	/// their description: each row's account box shows and sets the light's description, which
	/// is also the key the balance is asked for with.
	/// </summary>
	public class AmpelnKnr_Prop_PELRIRO : AmpelnKnr_Prop
	{
		public override bool OnInit(WndPropDlg dlg, zendador_wnd wnd)
		{
			if (!base.OnInit(dlg, wnd))
				return false;
			AmpelnKnr ampeln = (AmpelnKnr)wnd;
			for (int i = 0; i < ampeln.ampeln.Length && ampeln.ampeln[i] != null; i++)
				KontonrBox(i).Text = ampeln.ampeln[i].bez;
			return true;
		}

		public override bool OnOK(zendador_wnd wnd)
		{
			if (!base.OnOK(wnd))
				return false;
			AmpelnKnr ampeln = (AmpelnKnr)wnd;
			for (int i = 0; i < ampeln.ampeln.Length && ampeln.ampeln[i] != null; i++)
			{
				ampeln.ampeln[i].SetBez(KontonrBox(i).Text);
				if (ampeln.ampeln[i].ampel.GetVorschau())
					ampeln.ampeln[i].gb.Text = ampeln.ampeln[i].gb.Text + Properties.Resources.inklStapel;
			}
			return true;
		}

		private Control KontonrBox(int i)
		{
			return Controls.Find("txtKontonr" + (i + 1).ToString(), true)[0];
		}
	}
}

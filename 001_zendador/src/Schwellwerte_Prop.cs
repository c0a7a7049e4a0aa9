/*
 * Edits up to nine threshold rows, each a combo box naming a threshold entry plus a green limit
 * and a red limit. The constructor collects the designer controls into three parallel arrays
 * indexed by row, and every later method works through those arrays. OnInit copies the
 * Schwellwerte window's sws list into the rows, and the spin control's value decides how many rows
 * are enabled and processed. OnOK checks every active row's name first, then writes the rows back
 * into sws, trimming or extending that list, and refreshes the window.
 */
using System;
using System.Windows.Forms;

namespace zendador
{
	public partial class Schwellwerte_Prop : WndPropCtrl
	{
		const string sNotSet = "<nicht gesetzt>";
		Schwellwerte sw_wnd;

		/// <summary>
		/// Index i in each of the three arrays is row i+1; the length of nine matches the spin
		/// control's Maximum.
		/// </summary>
		ComboBox[] cmbsws = new ComboBox[9];
		TextBox[] txtgs = new TextBox[9];
		TextBox[] txtrs = new TextBox[9];

		public Schwellwerte_Prop()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            //assign combo-boxes to array
            cmbsws[0] = cmbSchwellwert1;
            cmbsws[1] = cmbSchwellwert2;
            cmbsws[2] = cmbSchwellwert3;
            cmbsws[3] = cmbSchwellwert4;
            cmbsws[4] = cmbSchwellwert5;
            cmbsws[5] = cmbSchwellwert6;
            cmbsws[6] = cmbSchwellwert7;
            cmbsws[7] = cmbSchwellwert8;
            cmbsws[8] = cmbSchwellwert9;

            //initialize comobo-box texts
            for (int i = 0; i < 9; ++i)
                cmbsws[i].Text = sNotSet;
            
            txtgs[0] = txtG1; txtgs[1] = txtG2; txtgs[2] = txtG3; txtgs[3] = txtG4; txtgs[4] = txtG5; txtgs[5] = txtG6; txtgs[6] = txtG7; txtgs[7] = txtG8; txtgs[8] = txtG9;
            txtrs[0] = txtR1; txtrs[1] = txtR2; txtrs[2] = txtR3; txtrs[3] = txtR4; txtrs[4] = txtR5; txtrs[5] = txtR6; txtrs[6] = txtR7; txtrs[7] = txtR8; txtrs[8] = txtR9;
            for (int i = 0; i < 9; ++i)
            {
                // Reformats a limit box whenever focus leaves it, so OnOK's decimal.Parse sees
                // text produced by OnAnyValueChanged.
                txtgs[i].Leave += OnAnyValueChanged;
                txtrs[i].Leave += OnAnyValueChanged;
            }
		}
		public override bool OnInit( WndPropDlg dlg, zendador_wnd wnd )
		{
			base.OnInit( dlg, wnd );

            //fill combo boxes
            foreach (ComboBox cmb in cmbsws) FIBU_Schwellwert.FillCmb(cmb);

			sw_wnd = wnd as Schwellwerte;

            //fill gui-objects with values
            numAnzSchwellwerte.Value = sw_wnd.iAnzAmpeln;
            int i;
            // The loop leaves i at the first unused row, where the next loop continues.
            for (i = 0; i < numAnzSchwellwerte.Value; ++i)
            {
                decimal val_g = sw_wnd.sws[i].ampel.gg;
                decimal val_r = sw_wnd.sws[i].ampel.gr;
                txtgs[i].Text = val_g.ToString();
                txtrs[i].Text = val_r.ToString();
                cmbsws[i].Text = sw_wnd.sws[i].gbDescription.Text;
            }

            //init remaining edits
            decimal val0 = 0;
            string a = val0.ToString();
            // Inactive rows get zero in both limit boxes.
            for (; i < 9; ++i)
            {
                txtgs[i].Text = txtrs[i].Text = a;
            }
			
			return true;
		}

		public override bool OnOK( zendador_wnd wnd )
		{
			sw_wnd = wnd as Schwellwerte;

            //check if all comboboxes are filled consistently
            for (int i = 0; i < numAnzSchwellwerte.Value; ++i)
            {
                // All names are checked before anything is written, so a rejected row leaves the
                // window's list unchanged.
                if (FIBU_Schwellwert.GetSchwellwertByName(cmbsws[i].Text) == null)
                {
                    global.ShowZendaDorErrMsg("Bitte wählen Sie einen Schwellwert aus der Liste für den " + (i + 1) + ". Schwellwert");
                    return false;
                }
            }

            int i2;
            for (i2 = 0; i2 < sw_wnd.sws.Count; ++i2)
            {
                // Existing entries are updated in place only up to the chosen count.
                if (i2 >= numAnzSchwellwerte.Value) break;
                //modify schwellwerte
                Schwellwert sw = sw_wnd.sws[i2];
                FIBU_Schwellwert fsw = FIBU_Schwellwert.GetSchwellwertByName(cmbsws[i2].Text);
                if (sw.fibu_id != fsw.fibu_id)
                {
                    sw.fibu_id = fsw.fibu_id;
                    sw.gbDescription.Text = fsw.name;
                }

                //get numbers from edit boxes
                sw.ampel.gg = decimal.Parse(txtgs[i2].Text);
                sw.ampel.gr = decimal.Parse(txtrs[i2].Text);
            }
            // Entries past the count are dropped, e.g. five entries with a count of 3 stop the
            // loop at i2 = 3, and two entries are removed.
            while (i2 < sw_wnd.sws.Count)
                sw_wnd.sws.RemoveAt(i2);
            // Rows beyond the existing list become new entries, e.g. two entries with a count of 4
            // append rows 3 and 4.
            for (; i2 < numAnzSchwellwerte.Value; ++i2)
            {
                //modify schwellwerte
                Schwellwert sw = new Schwellwert();
                FIBU_Schwellwert fsw = FIBU_Schwellwert.GetSchwellwertByName(cmbsws[i2].Text);
                if (sw.fibu_id != fsw.fibu_id)
                {
                    sw.fibu_id = fsw.fibu_id;
                    sw.gbDescription.Text = fsw.name;
                }

                //get numbers from edit boxes
                sw.ampel.gg = decimal.Parse(txtgs[i2].Text);
                sw.ampel.gr = decimal.Parse(txtrs[i2].Text);
                sw_wnd.sws.Add(sw);
            }
            sw_wnd.iAnzAmpeln = (int)numAnzSchwellwerte.Value;
            // Pushes the edited thresholds into the window's display.
            sw_wnd.RefreshWerte(sw_wnd.definition.auto_refresh);

			return true;
		}

        public void OnAnyValueChanged(object sender, EventArgs args)
        {
            decimal val;
            // Text that does not parse becomes 0; with the format, 1234.5 shows as 1,234.50 in the
            // current culture's separators.
            if (!decimal.TryParse((sender as TextBox).Text, out val)) val = 0m;
            (sender as TextBox).Text = val.ToString("###,###,##0.00");
        }
		
        void numAnzSchwellwerte_ValueChanged(object sender, EventArgs e)
        {
            int i;
            // For example, a value of 3 enables rows 1 to 3 and disables rows 4 to 9.
            for (i = 0; i < numAnzSchwellwerte.Value; ++i)
            {
                cmbsws[i].Enabled = true;
                txtgs[i].Enabled = true;
                txtrs[i].Enabled = true;
            }
            for (; i < 9; ++i)
            {
                cmbsws[i].Enabled = false;
                txtgs[i].Enabled = false;
                txtrs[i].Enabled = false;
            }
        }
	}
}

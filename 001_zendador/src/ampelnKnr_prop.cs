/*
 * Property page for an AmpelnKnr window, editing up to six entries, each with an account number or
 * ID, a green and a red limit, a sign-invert flag and a stack-preview flag. OnInit copies the
 * window's ampeln array into the rows of controls and sets the count spinner. Changing the spinner
 * enables rows up to the count and disables the rest. OnOK checks each active row's account text
 * through a VALIDATE_INPUT message, then writes every row back into the array and refreshes the
 * window's layout. Limit boxes are reformatted as numbers when they lose focus.
 */
using System;
using System.Windows.Forms;
using System.Text;
using zendador.Controls;
using zendador.Properties;

namespace zendador
{
	public partial class AmpelnKnr_Prop : WndPropCtrl
	{
        /// <summary>
        /// Only the twelve limit boxes get the Leave handler; the account boxes and checkboxes keep
        /// whatever the user typed or ticked.
        /// </summary>
        public AmpelnKnr_Prop()
        {
            InitializeComponent();
            txtG1.Leave += OnAnyValueChanged;
            txtR1.Leave += OnAnyValueChanged;
            txtG2.Leave += OnAnyValueChanged;
            txtR2.Leave += OnAnyValueChanged;
            txtG3.Leave += OnAnyValueChanged;
            txtR3.Leave += OnAnyValueChanged;
            txtG4.Leave += OnAnyValueChanged;
            txtR4.Leave += OnAnyValueChanged;
            txtG5.Leave += OnAnyValueChanged;
            txtR5.Leave += OnAnyValueChanged;
            txtG6.Leave += OnAnyValueChanged;
            txtR6.Leave += OnAnyValueChanged;

        }
        /// <summary>
        /// Copies one stored entry into one row of controls; the limits use the format
        /// "###,###,##0.00", so 1234.5 shows as "1,234.50" under an English culture and "1.234,50"
        /// under a German one.
        /// </summary>
        private void GetAmpelProperty( ref AmpelKnr ampel, ref EFTextBox kontonr, ref EFTextBox grenzeGrün, ref EFTextBox grenzeRot, ref CheckBox bVorz, ref CheckBox bStapel)
        {
            kontonr.Text = ampel.knr;
            grenzeGrün.Text = ampel.ampel.gg.ToString("###,###,##0.00");
            grenzeRot.Text = ampel.ampel.gr.ToString("###,###,##0.00");
            bVorz.Checked = ampel.ampel.GetVorzeichenUmkehren();
            bStapel.Checked = ampel.ampel.GetVorschau();
        }
        /// <summary>
        /// Returns false for any window that is not an AmpelnKnr. Entries are loaded in array order
        /// and loading stops at the first null slot, so entries after a gap are never shown.
        /// </summary>
        public override bool OnInit (WndPropDlg dlg, zendador_wnd wnd)
        {
            base.OnInit(dlg, wnd);

            if ((null==(wnd as AmpelnKnr)))
                return false;

            AmpelnKnr ampeln = (wnd as AmpelnKnr);
            // Without preview support, the stack column is hidden and disabled. Checked states are
            // still loaded from the entries and still passed to SetAmpelProperty in OnOK.
            if(false==ampeln.ZendadorProxy.CanAmpelVorschau())
            {
                TextInklStapel.Visible = false;


                cbStapel1.Visible = false;
                cbStapel1.Enabled = false;

                cbStapel2.Visible = false;
                cbStapel2.Enabled = false;

                cbStapel3.Visible = false;
                cbStapel3.Enabled = false;

                cbStapel4.Visible = false;
                cbStapel4.Enabled = false;

                cbStapel5.Visible = false;
                cbStapel5.Enabled = false;

                cbStapel6.Visible = false;
                cbStapel6.Enabled = false;
            }
            // With no first entry, row 1 keeps its designer defaults ("0" limits) and the spinner
            // stays at its designer value of 1.
            if(null == ampeln.ampeln[0])
                return true;
            GetAmpelProperty ( ref ampeln.ampeln[0], ref txtKontonr1, ref txtG1, ref txtR1, ref cbVorz1, ref cbStapel1);
            
            if(null == ampeln.ampeln[1])
                return true;
            GetAmpelProperty ( ref ampeln.ampeln[1], ref txtKontonr2, ref txtG2, ref txtR2, ref cbVorz2, ref cbStapel2);

            // The spinner is raised only after each further row is filled. Each assignment fires
            // numAnzSchwellwerte_ValueChanged, which enables the rows up to the new count.
            numAnzSchwellwerte.Value = 2;

            if(null == ampeln.ampeln[2])
                return true;
            GetAmpelProperty ( ref ampeln.ampeln[2], ref txtKontonr3, ref txtG3, ref txtR3, ref cbVorz3, ref cbStapel3);

            numAnzSchwellwerte.Value = 3;

            if(null == ampeln.ampeln[3])
                return true;
            GetAmpelProperty ( ref ampeln.ampeln[3], ref txtKontonr4, ref txtG4, ref txtR4, ref cbVorz4, ref cbStapel4);

            numAnzSchwellwerte.Value = 4;

            if(null == ampeln.ampeln[4])
                return true;
            GetAmpelProperty ( ref ampeln.ampeln[4], ref txtKontonr5, ref txtG5, ref txtR5, ref cbVorz5, ref cbStapel5);

            numAnzSchwellwerte.Value = 5;


            if(null == ampeln.ampeln[5])
                return true;
            GetAmpelProperty ( ref ampeln.ampeln[5], ref txtKontonr6, ref txtG6, ref txtR6, ref cbVorz6, ref cbStapel6);

            numAnzSchwellwerte.Value = 6;

             return true;
        }
        /// <summary>
        /// With bAmpel true, it reuses or creates the entry and overwrites its fields from the row.
        /// decimal.Parse throws on text that is not a number in the current culture; the Leave
        /// handler normally leaves a parsable value. With bAmpel false, the slot is set to null,
        /// which deletes that entry.
        /// </summary>
        private void SetAmpelProperty( ref AmpelKnr ampel, bool bAmpel, bool bVorz, bool bStapelVorschau, string sKnr, string grenzeGrün, string grenzeRot)
        {
            if ( bAmpel )
            {
                if(null == ampel)
                    ampel = new AmpelKnr();

                ampel.ampel.SetVorzeichenUmkehren(bVorz);
                ampel.ampel.SetVorschau(bStapelVorschau);
                ampel.SetKnr(sKnr);
                ampel.ampel.gg = decimal.Parse(grenzeGrün);
                ampel.ampel.gr = decimal.Parse(grenzeRot);
                // The stack-preview text resource is appended to the entry's gb caption after the
                // other fields are set.
                if (bStapelVorschau)
                {
                    ampel.gb.Text = ampel.gb.Text + Resources.inklStapel;
                }

            }
            else
            {
                ampel = null;
            }
        }
        /// <summary>
        /// Builds the request "100000;" followed by the account text and sends it in the same
        /// StringBuilder. OnOK reads the builder back as an integer after Send returns.
        /// </summary>
        private void ValidateAmpelInput(out StringBuilder builder, ref EFTextBox Kontonr)
        {
            builder = new StringBuilder(60);
            builder.Append("100000;");
            builder.Append(Kontonr.Text);
            ZENDADOR_MSG.Send(ZENDADOR_MSGS.VALIDATE_INPUT, builder);
        }
        /// <summary>
        /// The spinner's minimum is 1, so row 1 is always checked. Rows are checked from 1 up to
        /// the count, and the first reply of 0 returns false before anything is written to the
        /// window. A reply that is not an integer makes int.Parse throw.
        /// </summary>
        public override bool OnOK (zendador_wnd wnd)
        {
            StringBuilder value;
            if(numAnzSchwellwerte.Value > 0)
            {
                ValidateAmpelInput(out value, ref txtKontonr1);
                
                if(0 == int.Parse(value.ToString()))
                {
                    return false;
                }
                if(numAnzSchwellwerte.Value > 1)
                {
                    ValidateAmpelInput(out value, ref txtKontonr2);
                    if(0 == int.Parse(value.ToString()))
                    {
                        return false;
                    }
                    if(numAnzSchwellwerte.Value > 2)
                    {
                        ValidateAmpelInput(out value, ref txtKontonr3);
                        if(0 == int.Parse(value.ToString()))
                        {
                            return false;
                        }
                        if(numAnzSchwellwerte.Value > 3)
                        {
                            ValidateAmpelInput(out value, ref txtKontonr4);
                            if(0 == int.Parse(value.ToString()))
                            {
                                return false;
                            }
                            if(numAnzSchwellwerte.Value > 4)
                            {
                                ValidateAmpelInput(out value, ref txtKontonr5);
                                if(0 == int.Parse(value.ToString()))
                                {
                                    return false;
                                }
                                if(numAnzSchwellwerte.Value > 5)
                                {
                                    ValidateAmpelInput(out value, ref txtKontonr6);
                                    if(0 == int.Parse(value.ToString()))
                                    {
                                        return false;
                                    }
                                }
                            }

                        }
                    }
                }
            }



            // All six slots are written, not only the active ones, so lowering the count from 4 to
            // 2 sets slots 2 and 3 to null even though rows 3 and 4 still show text.
            AmpelnKnr ampeln = (wnd as AmpelnKnr);
            SetAmpelProperty ( ref ampeln.ampeln[0], (numAnzSchwellwerte.Value > 0), cbVorz1.Checked, cbStapel1.Checked, txtKontonr1.Text, txtG1.Text, txtR1.Text);
            SetAmpelProperty ( ref ampeln.ampeln[1], (numAnzSchwellwerte.Value > 1), cbVorz2.Checked, cbStapel2.Checked, txtKontonr2.Text, txtG2.Text, txtR2.Text);
            SetAmpelProperty ( ref ampeln.ampeln[2], (numAnzSchwellwerte.Value > 2), cbVorz3.Checked, cbStapel3.Checked, txtKontonr3.Text, txtG3.Text, txtR3.Text);
            SetAmpelProperty ( ref ampeln.ampeln[3], (numAnzSchwellwerte.Value > 3), cbVorz4.Checked, cbStapel4.Checked, txtKontonr4.Text, txtG4.Text, txtR4.Text);
            SetAmpelProperty ( ref ampeln.ampeln[4], (numAnzSchwellwerte.Value > 4), cbVorz5.Checked, cbStapel5.Checked, txtKontonr5.Text, txtG5.Text, txtR5.Text);
            SetAmpelProperty ( ref ampeln.ampeln[5], (numAnzSchwellwerte.Value > 5), cbVorz6.Checked, cbStapel6.Checked,txtKontonr6.Text, txtG6.Text, txtR6.Text);
            // Called once, after every slot has been updated, so the layout is rebuilt from the
            // final set of entries.
            ampeln.SetAmpelLayout();
      
            return true;
        }
        /// <summary>
        /// Normalizes a limit box to a number: text that does not parse becomes 0, so "abc" turns
        /// into "0.00". The result matches the format used by GetAmpelProperty.
        /// </summary>
        public void OnAnyValueChanged(object sender, EventArgs args)
        {
            decimal TheValue;
            if (!Decimal.TryParse((sender as TextBox).Text, out TheValue))
                TheValue = 0;
            (sender as TextBox).Text = TheValue.ToString("###,###,##0.00");
        }

        /// <summary>
        /// Row index i runs from 1 to the spinner value and j from the next index to 6, so every
        /// row is touched exactly once. For example, with 3, rows 1 to 3 are enabled and rows 4 to
        /// 6 disabled. Stack checkboxes hidden in OnInit are enabled here too but stay invisible.
        /// </summary>
        private void numAnzSchwellwerte_ValueChanged(object sender, EventArgs e)
        {
            bool bValue = true;
            for(int i=1; i<=numAnzSchwellwerte.Value; i++)
            {
                switch(i)
                {
                    case 1: txtKontonr1.Enabled = bValue; txtG1.Enabled = bValue; txtR1.Enabled = bValue; cbVorz1.Enabled = bValue;
                        cbStapel1.Enabled = bValue;break;
                    case 2: txtKontonr2.Enabled = bValue; txtG2.Enabled = bValue; txtR2.Enabled = bValue; cbVorz2.Enabled = bValue;
                        cbStapel2.Enabled = bValue; break;
                    case 3: txtKontonr3.Enabled = bValue; txtG3.Enabled = bValue; txtR3.Enabled = bValue; cbVorz3.Enabled = bValue;
                        cbStapel3.Enabled = bValue; break;
                    case 4: txtKontonr4.Enabled = bValue; txtG4.Enabled = bValue; txtR4.Enabled = bValue; cbVorz4.Enabled = bValue;
                        cbStapel4.Enabled = bValue; break;
                    case 5: txtKontonr5.Enabled = bValue; txtG5.Enabled = bValue; txtR5.Enabled = bValue; cbVorz5.Enabled = bValue;
                        cbStapel5.Enabled = bValue; break;
                    case 6: txtKontonr6.Enabled = bValue; txtG6.Enabled = bValue; txtR6.Enabled = bValue; cbVorz6.Enabled = bValue;
                        cbStapel6.Enabled = bValue; break;
                }
            }
            // Disables the rows above the count. Their text is left in place, but OnOK nulls the
            // matching slots.
            bValue = false;
            for(int j = (((int)(numAnzSchwellwerte.Value)) + 1); j< 7; j++)
            {
                switch(j)
                {
                    case 1: txtKontonr1.Enabled = bValue; txtG1.Enabled = bValue; txtR1.Enabled = bValue; cbVorz1.Enabled = bValue;
                        cbStapel1.Enabled = bValue;break;
                    case 2: txtKontonr2.Enabled = bValue; txtG2.Enabled = bValue; txtR2.Enabled = bValue; cbVorz2.Enabled = bValue;
                        cbStapel2.Enabled = bValue; break;
                    case 3: txtKontonr3.Enabled = bValue; txtG3.Enabled = bValue; txtR3.Enabled = bValue; cbVorz3.Enabled = bValue;
                        cbStapel3.Enabled = bValue; break;
                    case 4: txtKontonr4.Enabled = bValue; txtG4.Enabled = bValue; txtR4.Enabled = bValue; cbVorz4.Enabled = bValue;
                        cbStapel4.Enabled = bValue; break;
                    case 5: txtKontonr5.Enabled = bValue; txtG5.Enabled = bValue; txtR5.Enabled = bValue; cbVorz5.Enabled = bValue;
                        cbStapel5.Enabled = bValue; break;
                    case 6: txtKontonr6.Enabled = bValue; txtG6.Enabled = bValue; txtR6.Enabled = bValue; cbVorz6.Enabled = bValue;
                        cbStapel6.Enabled = bValue; break;
                }
            }

        }
    }
}

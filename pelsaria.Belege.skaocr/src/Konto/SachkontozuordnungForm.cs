/*
 * Keeps a working copy of the shared keyword-to-account table while the dialog is open. The
 * constructor copies Sakozuord.sakozuord.Zuordnung, and Add and Delete change only that copy and
 * report each change to iskaocr.SakozuordStorage. OnOK writes the copy back over the shared table
 * and then tells the storage; OnCancel leaves the shared table as it was. After every change the
 * list is rebuilt from the copy, and picking a row loads its keyword and account into the two
 * input fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using pelsaria.Belege.skaocr.XML;

namespace pelsaria.Belege.skaocr.Konto
{
    /// <summary>
    /// Edits the keyword -> ledger account assignments: a booking text that contains the keyword
    /// gets the account (see Sakozuord.FindZuordnungskonto). Changes go to the storage as they are
    /// made and count only after OK.
    /// </summary>
    public class SachkontozuordnungForm : Form
    {
        private readonly Dictionary<string, string> zuordnung;
        private readonly ListView liste = new ListView();
        private readonly TextBox schlagwort = new TextBox();
        private readonly TextBox sachkonto = new TextBox();

        private SachkontozuordnungForm(string text, string gegenkonto, IOCRInterface ocrInterface)
        {
            // Without a host the captions stay as written.
            Func<string, string> t = s => ocrInterface != null ? ocrInterface.NLSTranslate(s) : s;
            // A copy, so edits reach the shared table only in OnOK and Cancel can simply drop
            // them.
            zuordnung = new Dictionary<string, string>(Sakozuord.sakozuord.Zuordnung);
            Text = t("Sachkontozuordnung");
            Size = new Size(480, 360);
            StartPosition = FormStartPosition.CenterScreen;
            liste.View = View.Details;
            liste.FullRowSelect = true;
            liste.Dock = DockStyle.Fill;
            liste.Columns.Add(t("Schlagwort"), 300);
            liste.Columns.Add(t("Sachkonto"), 120);
            // Picking a row copies it into the fields, so Delete removes that keyword and Add with
            // a changed account overwrites it; an empty selection leaves the fields alone.
            liste.SelectedIndexChanged += (s, e) =>
            {
                if (liste.SelectedItems.Count > 0)
                {
                    schlagwort.Text = liste.SelectedItems[0].Text;
                    sachkonto.Text = liste.SelectedItems[0].SubItems[1].Text;
                }
            };
            // Prefilled by the caller so the booking text can be added with its contra account in
            // one click.
            schlagwort.Text = text;
            sachkonto.Text = gegenkonto;
            schlagwort.Width = 220;
            sachkonto.Width = 100;
            Button add = new Button { Text = t("Hinzufügen"), AutoSize = true };
            Button delete = new Button { Text = t("Löschen"), AutoSize = true };
            Button cancel = new Button { Text = t("Abbrechen"), AutoSize = true };
            Button ok = new Button { Text = t("OK"), AutoSize = true };
            add.Click += (s, e) => Add(schlagwort.Text, sachkonto.Text);
            delete.Click += (s, e) => Delete(schlagwort.Text);
            ok.Click += (s, e) => OnOK();
            cancel.Click += (s, e) => OnCancel();
            FlowLayoutPanel eingabe = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 64 };
            eingabe.Controls.AddRange(new Control[] { schlagwort, sachkonto, add, delete, ok, cancel });
            Controls.Add(liste);
            Controls.Add(eingabe);
            // Enter acts as OK and Escape as Abbrechen.
            AcceptButton = ok;
            CancelButton = cancel;
            Fill();
        }

        /// <summary>
        /// Opens the assignments with the booking text and the contra account filled in as a new
        /// assignment to add.
        /// </summary>
        public static SachkontozuordnungForm ShowSachkontozuordnung(string text, string gegenkonto, IOCRInterface ocrInterface)
        {
            SachkontozuordnungForm form = new SachkontozuordnungForm(text, gegenkonto, ocrInterface);
            form.Show();
            return form;
        }

        private void Fill()
        {
            liste.Items.Clear();
            // Rebuilt whole each time, sorted by keyword in the default string order.
            foreach (KeyValuePair<string, string> e in zuordnung.OrderBy(x => x.Key))
            {
                liste.Items.Add(new ListViewItem(new string[] { e.Key, e.Value }));
            }
        }

        /// <summary>
        /// Both must be given; a keyword already there gets the new account.
        /// </summary>
        public void Add(string wort, string konto)
        {
            // Trimmed before the check, so a keyword of blanks only is ignored and " Porto " is
            // stored as "Porto".
            wort = wort.Trim();
            konto = konto.Trim();
            if (wort.Length == 0 || konto.Length == 0)
            {
                return;
            }
            // The indexer overwrites an existing keyword instead of throwing as Add would.
            zuordnung[wort] = konto;
            // The storage hears of the change now, although the shared table changes only in OnOK.
            iskaocr.SakozuordStorage?.OnAdd(wort, konto);
            Fill();
        }

        public void Delete(string wort)
        {
            // Only a keyword that was present is reported to the storage and redraws the list.
            if (zuordnung.Remove(wort.Trim()))
            {
                iskaocr.SakozuordStorage?.OnDelete(wort.Trim());
                Fill();
            }
        }

        public void OnOK()
        {
            // Cleared and refilled instead of replaced, so code holding the shared dictionary sees
            // the new content.
            Sakozuord.sakozuord.Zuordnung.Clear();
            foreach (KeyValuePair<string, string> e in zuordnung)
            {
                Sakozuord.sakozuord.Zuordnung.Add(e.Key, e.Value);
            }
            // The storage is told after the shared table already holds the new set.
            iskaocr.SakozuordStorage?.OnOK();
            DialogResult = DialogResult.OK;
            Close();
        }

        public void OnCancel()
        {
            // The shared table is not touched here; the working copy is dropped with the form.
            iskaocr.SakozuordStorage?.OnCancel();
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}

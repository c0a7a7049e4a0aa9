using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace pelsaria.Belege.skaocr.Split
{
    public class SplitZeile
    {
        public string Konto;
        public decimal Betrag;
        public string Text;
    }

    /// <summary>
    /// Split booking (Spliterfassung): the receipt's total spread over several accounts, with
    /// what is left to spread. The stamp lists its lines.
    /// </summary>
    public class SplitDlg : Form
    {
        /// <summary>
        /// The columns; the host names them by these numbers in SetFocusedControlValue.
        /// </summary>
        public enum Spalte
        {
            Konto,
            Betrag,
            Text
        }

        private readonly EFMainfrmForm owner;
        private readonly DataGridView grid = new DataGridView();
        private readonly Label rest = new Label();

        private SplitDlg(EFMainfrmForm owner, IOCRInterface ocrInterface)
        {
            this.owner = owner;
            Func<string, string> t = s => ocrInterface != null ? ocrInterface.NLSTranslate(s) : s;
            Text = t("Aufteilung");
            Size = new Size(520, 320);
            StartPosition = FormStartPosition.CenterParent;
            grid.Dock = DockStyle.Fill;
            grid.Columns.Add(Spalte.Konto.ToString(), t("Konto"));
            grid.Columns.Add(Spalte.Betrag.ToString(), t("Betrag"));
            grid.Columns.Add(Spalte.Text.ToString(), t("Text"));
            grid.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            grid.CellValueChanged += (s, e) => Aktualisiere();
            grid.RowsRemoved += (s, e) => Aktualisiere();
            rest.Dock = DockStyle.Bottom;
            rest.Height = 24;
            Controls.Add(grid);
            Controls.Add(rest);
        }

        /// <summary>
        /// Shows (creating it for the owner if need be) or hides the split dialog.
        /// </summary>
        public static SplitDlg ShowSplitDlg(EFMainfrmForm owner, bool show, IOCRInterface ocrInterface)
        {
            SplitDlg dlg = owner.SplitDialog;
            if (!show)
            {
                dlg?.Hide();
                return dlg;
            }
            if (dlg == null || dlg.IsDisposed)
            {
                dlg = new SplitDlg(owner, ocrInterface);
                owner.SplitDialog = dlg;
            }
            dlg.Show(owner);
            dlg.Aktualisiere();
            return dlg;
        }

        private static decimal Betrag(object wert)
        {
            decimal.TryParse(Convert.ToString(wert), NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d);
            return d;
        }

        public List<SplitZeile> Zeilen
        {
            get
            {
                return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => new SplitZeile { Konto = Convert.ToString(r.Cells[0].Value), Betrag = Betrag(r.Cells[1].Value), Text = Convert.ToString(r.Cells[2].Value) })
                    .ToList();
            }
        }

        /// <summary>
        /// What of the total is not yet spread.
        /// </summary>
        public decimal Rest
        {
            get { return owner.GetData().Gesamtbetrag - Zeilen.Sum(z => z.Betrag); }
        }

        /// <summary>
        /// Puts a value the host chose (an account from its search, say) into column id of the row
        /// that has the focus; a new line when the focus is on none.
        /// </summary>
        public void SetFocusedControlValue(int id, string value)
        {
            if (id < 0 || id >= grid.Columns.Count)
            {
                return;
            }
            int row = grid.CurrentCell != null ? grid.CurrentCell.RowIndex : -1;
            if (row < 0 || grid.Rows[row].IsNewRow)
            {
                row = grid.Rows.Add();
            }
            grid.Rows[row].Cells[id].Value = value;
            grid.CurrentCell = grid.Rows[row].Cells[id];
            Aktualisiere();
        }

        private void Aktualisiere()
        {
            if (Disposing || IsDisposed)
            {
                return;
            }
            rest.Text = string.Format("Rest: {0:N2}", Rest);
        }
    }
}

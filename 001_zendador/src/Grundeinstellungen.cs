/*
 * Dialog for editing the shared settings object @global.grundeinstellungen. The constructor fills
 * the export-format list from the default printer's paper sizes. Load copies the stored values
 * into the controls, and OK writes them back before closing. The tab width is applied live: each
 * change of numTabWidth goes straight through SetTabWidth. Because of that, the constructor
 * remembers the width in force when the dialog opened, and Cancel restores it. The other settings
 * are written only on OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using pelsaria.DarkMode;

namespace zendador
{
    public partial class Grundeinstellungen : Form
    {
        /// <summary>
        /// Register-Breite
        /// </summary>
        private int iPrevTabWidth = 150;

        /// <summary>
        /// Constructor
        /// </summary>
        public Grundeinstellungen()
        {
            InitializeComponent();
            // When bIsREWE is set the checkbox is only hidden; Load still fills it and OK still
            // saves its value.
            if (@global.bIsREWE) cbMandRefresh.Visible = false;
            // This is captured before Load sets numTabWidth.Value, whose ValueChanged handler
            // calls SetTabWidth, so Cancel can go back to the width from before the dialog.
            this.iPrevTabWidth = @global.grundeinstellungen.GetTabWidth();
            PrintDocument pd = new PrintDocument();
            // The paper names come from the PrintDocument's default printer settings, and the list
            // may be empty.
            foreach(PaperSize ps in pd.PrinterSettings.PaperSizes)
            {
                this.cmbExportFormat.Items.Add(ps.PaperName);
            }
        }

        /// <summary>
        /// Form-Load
        /// </summary>

        private void Grundeinstellungen_Load(object sender, EventArgs e)
        {
            this.txtStartseite.Text = @global.grundeinstellungen.sStartseite;
            this.cbPerformanceMode.Checked = @global.grundeinstellungen.bPerformanceMode;
            this.cbMandRefresh.Checked = @global.grundeinstellungen.bMandReload;
            this.numTabWidth.Value = @global.grundeinstellungen.GetTabWidth();
            // If the saved name is not among the items, SelectedIndex stays at -1, which starts
            // the fallback below.
            this.cmbExportFormat.SelectedItem = @global.grundeinstellungen.sPrintPaperSize;
            // Fallback order: the saved name, then "A4", then the first entry. With an empty list,
            // nothing is selected.
            if (this.cmbExportFormat.SelectedIndex < 0)
            {
                this.cmbExportFormat.SelectedItem = "A4";
                if(this.cmbExportFormat.SelectedIndex < 0 && this.cmbExportFormat.Items.Count > 0)
                {
                    this.cmbExportFormat.SelectedIndex = 0;
                }
            }
            
            pelsaria.DarkMode.DarkMode.SetDarkMode(this);
        }

        /// <summary>
        /// OK-Click
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            @global.grundeinstellungen.sStartseite = this.txtStartseite.Text;
            @global.grundeinstellungen.bPerformanceMode = this.cbPerformanceMode.Checked;
            @global.grundeinstellungen.bMandReload = this.cbMandRefresh.Checked;
            @global.grundeinstellungen.SetTabWidth((int)this.numTabWidth.Value);
            // With no selection, sPrintPaperSize keeps its earlier value.
            if (this.cmbExportFormat.SelectedItem != null)
                @global.grundeinstellungen.sPrintPaperSize = this.cmbExportFormat.SelectedItem.ToString();
            this.Close();
        }

        /// <summary>
        /// Cancel-Click
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // numTabWidth changes were already applied while the dialog was open, so the width
            // captured in the constructor is put back here. Pressing Escape also lands here,
            // because this button is the form's CancelButton.
            @global.grundeinstellungen.SetTabWidth(iPrevTabWidth);
            this.Close();
        }

        /// <summary>
        /// Registerbreite Ändern
        /// </summary>
        private void numTabWidth_ValueChanged(object sender, EventArgs e)
        {
            // Each step is applied at once, within the designer range of 20 to 300.
            @global.grundeinstellungen.SetTabWidth((int)numTabWidth.Value);
        }
    }
}

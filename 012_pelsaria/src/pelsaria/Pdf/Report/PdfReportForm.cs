using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using pelsaria.PDF;

namespace pelsaria.Pdf.Report
{
    /// <summary>
    /// Fenster des PDF-Reports: zeigt das PDF-Formular von pelsaria.PDF. DrawPath ist der Report,
    /// den das Hauptprogramm übergibt: die erste Zeile nennt, durch TAB getrennt, die PDF-Datei und
    /// die Zieldatei, die Zeilen danach sind die Zeichenzeilen (CRLF), die das PDF-Formular
    /// anwendet und in die Zieldatei schreibt. Silent schließt danach ohne Zutun.
    /// </summary>
    public class PdfReportForm : Form
    {
        private readonly PdfFormContainer pdfFormContainer = new PdfFormContainer();

        public bool Silent { get; set; }

        public string DrawPath { get; set; }

        public PdfReportForm()
        {
            Text = "PDF-Report";
            ClientSize = new Size(800, 600);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // No host window here: message-box captions are not asked for.
                pdfFormContainer.Init(0, IntPtr.Zero, false, null, null);
                PdfForm pdfForm = pdfFormContainer.Form;
                pdfForm.TopLevel = false;
                pdfForm.Parent = this;
                pdfForm.Dock = DockStyle.Fill;
                pdfFormContainer.Show();

                if (!string.IsNullOrEmpty(DrawPath))
                {
                    string[] report = DrawPath.Split(new string[] { "\r\n" }, 2, StringSplitOptions.None);
                    string[] paths = report[0].Split('\t');
                    pdfFormContainer.SetReportInfo(paths[0], Application.ExecutablePath,
                        paths.Length > 1 ? paths[1] : string.Empty,
                        report.Length > 1 ? report[1] : string.Empty, 0);
                }
            }
            catch (Exception ex)
            {
                // Like a missing block in Program, an error is only traced, so a silent run still
                // ends on its own.
                Trace.WriteLine(ex.ToString());
            }
            if (Silent)
            {
                BeginInvoke(new MethodInvoker(Close));
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            pdfFormContainer.OnDestroy();
            base.OnFormClosed(e);
        }
    }
}

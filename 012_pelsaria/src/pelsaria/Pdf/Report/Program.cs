/*
 * Starts the report form, in silent mode when one of the command-line arguments contains the
 * marker text. The first such argument is taken as the name of an existing memory-mapped file. Its
 * contents are decoded as UTF-8 and passed to the form as DrawPath. The form then runs minimized,
 * with no taskbar entry.
 */
using System;
using System.Diagnostics;
using System.IO.MemoryMappedFiles;
using System.Text;
using System.Windows.Forms;

namespace pelsaria.Pdf.Report
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both settings must come before any form is created, so they stay ahead of the
            // PdfReportForm construction below.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string report = string.Empty;
            string[] sArgs = Environment.GetCommandLineArgs();
            bool silent = false;
            foreach (string arg in sArgs)
            {
                if (arg.Contains("pelsariaPdf_"))
                {
                    // Silent is set before the mapping is opened, so a failed open still starts
                    // the form silently, with an empty DrawPath.
                    silent = true;
                    try

                    {
                        using (var mmf = MemoryMappedFile.OpenExisting(arg))
                        {
                            using (var stream = mmf.CreateViewStream())
                            {
                                long count = stream.Length;
                                Byte[] byteBuffer = new Byte[count];
                                // Length is the whole mapped view, which can exceed the data
                                // written, so the trailing zero characters are cut off.
                                stream.Read(byteBuffer, 0, (int)count);
                                report = Encoding.UTF8.GetString(byteBuffer).TrimEnd('\0');
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(ex.ToString());
                    }
                    // Only the first matching argument is used, even when several arguments
                    // contain the marker.
                    break;
                }
            }
            PdfReportForm PF = new PdfReportForm();
            // Without a marked argument, the form opens normally and Silent and DrawPath are left
            // unset.
            if (silent)
            {
                PF.ShowInTaskbar = false;
                PF.WindowState = FormWindowState.Minimized;
                PF.Silent = silent;
                PF.DrawPath = report;
            }
            Application.Run(PF);
        }
    }
}

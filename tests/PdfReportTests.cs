using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using pelsaria.Pdf.Report;
using PdfSharp.Pdf;
using Xunit;

public class PdfReportTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "pdfreport_" + Guid.NewGuid().ToString("N"));

    public PdfReportTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    // Runs the silent start (the block is made in the same process, as Mono needs) and waits for
    // the program to end by itself.
    private int RunSilent(string reportText)
    {
        string textFile = Path.Combine(dir, "report.txt");
        File.WriteAllText(textFile, reportText);
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pelsaria.Pdf.Report.SilentStart.exe");
        var psi = new ProcessStartInfo("mono", $"\"{exe}\" pelsariaPdf_{Guid.NewGuid():N} \"{textFile}\"")
        {
            UseShellExecute = false,
        };
        using (Process process = Process.Start(psi))
        {
            if (!process.WaitForExit(120000))
            {
                process.Kill();
                Assert.Fail("the silent report did not end by itself");
            }
            return process.ExitCode;
        }
    }

    [Fact]
    public void SilentStart_DrawsTheReportLinesIntoTheDestinationPdf()
    {
        string source = Path.Combine(dir, "vorlage.pdf");
        string dest = Path.Combine(dir, "report.pdf");
        using (var document = new PdfDocument())
        {
            document.AddPage();
            document.Save(source);
        }

        // A blank page appended, then text on the first page (pages count from 0) as the last line,
        // which the block's trailing zero characters would spoil.
        int exitCode = RunSilent(source + "\t" + dest + "\r\n" +
            "A\r\n" +
            "T\t0\t\t12\t0\tLeft\t100\t700\t200\t20\tFalse\tSumme 1.234,50");

        Assert.Equal(0, exitCode);
        using (var pdf = UglyToad.PdfPig.PdfDocument.Open(dest))
        {
            Assert.Equal(2, pdf.NumberOfPages);
            Assert.Equal("Summe 1.234,50", pdf.GetPage(1).Text);
        }
    }

    [Fact]
    public void PlainStart_OpensTheFormWithThePdfViewerInside()
    {
        using (var form = new PdfReportForm())
        {
            form.Show();

            Assert.True(form.Visible);
            Assert.IsType<pelsaria.PDF.PdfForm>(form.Controls.Cast<Control>().Single());
            form.Close();
        }
    }
}

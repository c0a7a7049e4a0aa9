/*
 * Runs skaproc.exe under mono and checks its console protocol, in which output lines start with a
 * 1 or 0 flag and payloads are base64 UTF-8. Run copies the exe into a fresh folder, writes a copy
 * of its .config with chosen appSettings replaced, then collects stdout, stderr and the exit code.
 * The load tests call mode 0 with a PDF, two image sizes, an output folder, a base name and an
 * extension. The stamp test calls mode 1 with a PDF, the metafile from MakeEmf and further
 * arguments, then inspects the saved PDF with PdfPig.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// Runs skaproc.exe as its own process (its exit code is its answer), from a copy beside a
/// .config with the given appSettings; its libraries come from the test folder.
/// </summary>
public class SkaprocTests
{
    /// <summary>
    /// A new folder from the shared test-file helper for each test instance; the exe copy and all
    /// outputs go here.
    /// </summary>
    private readonly string folder = PelsariaPdfTestFiles.NewFolder();

    private (int ExitCode, string[] Lines, string Error) Run(Dictionary<string, string> settings, params string[] args)
    {
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        string exe = Path.Combine(folder, "skaproc.exe");
        // The copy sits beside its own .config in the test folder. MONO_PATH below points mono
        // back to the build folder for the libraries.
        File.Copy(Path.Combine(bin, "skaproc.exe"), exe, true);
        XDocument config = XDocument.Load(Path.Combine(bin, "skaproc.exe.config"));
        foreach (XElement add in config.Root.Element("appSettings").Elements("add"))
        {
            // Only keys already in the shipped config change; keys in settings that the config
            // lacks are ignored, and null settings keep every value.
            if (settings != null && settings.TryGetValue((string)add.Attribute("key"), out string value))
            {
                add.SetAttributeValue("value", value);
            }
        }
        config.Save(exe + ".config");

        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            WorkingDirectory = folder,
        };
        start.EnvironmentVariables["MONO_PATH"] = bin;
        using (Process process = Process.Start(start))
        {
            // Both streams are read to the end before WaitForExit. Empty lines are dropped when
            // splitting, so the line indexes in the asserts count only non-empty lines.
            string output = process.StandardOutput.ReadToEnd();
            string error = process.StandardError.ReadToEnd();
            process.WaitForExit();
            return (process.ExitCode, output.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries), error);
        }
    }

    private static string Base64(string text)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
    }

    private static string Unbase64(string line)
    {
        // Drops the two-character flag prefix, such as 1 followed by a space, before decoding.
        return Encoding.UTF8.GetString(Convert.FromBase64String(line.Substring(2)));
    }

    /// <summary>
    /// An enhanced metafile with one red 200 x 100 pixel polygon.
    /// </summary>
    private string MakeEmf()
    {
        string path = Path.Combine(folder, "stamp.emf");
        using (BinaryWriter emf = new BinaryWriter(File.Create(path)))
        {
            int[] header = { 1, 88, 0, 0, 199, 99, 0, 0, 5292, 2646, 0x464D4520, 0x10000, 188, 5, 2, 0, 0, 0, 1024, 768, 270, 203 };
            foreach (int value in header)
            {
                emf.Write(value);
            }
            foreach (int value in new[] { 39, 24, 1, 0, 0x0000FF, 0, 37, 12, 1, 86, 44, 0, 0, 199, 99, 4 })
            {
                emf.Write(value);
            }
            foreach (short value in new short[] { 0, 0, 199, 0, 199, 99, 0, 99 })
            {
                emf.Write(value);
            }
            foreach (int value in new[] { 14, 20, 0, 16, 20 })
            {
                emf.Write(value);
            }
        }
        return path;
    }

    [Fact]
    public void Load_prints_pages_invoice_xml_and_page_lines_and_writes_the_images()
    {
        string pdf = PelsariaPdfTestFiles.Make(folder, "beleg.pdf", new[] { "Rechnung 4711", "Seite zwei" }, rotatedPage: 0, facturX: true);
        string outdir = Path.Combine(folder, "out");
        var result = Run(null, "0", pdf, "124", "175", outdir, "beleg", ".png");

        Assert.Equal(1, result.ExitCode);
        string[] lines = result.Lines;
        // First come the page count and the embedded file's name and base64 content. Each page
        // then takes five lines: rotation, another value, the size as width;height, then the
        // base64 text and image-path lines. Page two's block therefore starts at index 8, with its
        // text at 11 and its image at 12.
        Assert.Equal(new[] { "1 2", "1 factur-x.xml", "1 " + Base64(PelsariaPdfTestFiles.FacturX) }, lines.Take(3));
        Assert.Equal(new[] { "1 90", "1 1", "1 842;595" }, lines.Skip(3).Take(3));
        Assert.Equal(new[] { "1 0", "1 0", "1 595;842" }, lines.Skip(8).Take(3));
        Assert.Contains(">zwei</span>", Unbase64(lines[11]));
        Assert.Equal("0 end", lines.Last());

        using (Image rotated = Image.FromFile(Unbase64(lines[7])))
        using (Image upright = Image.FromFile(Unbase64(lines[12])))
        {
            // The first page is rotated by 90, so its image swaps the requested 124 x 175 to 175 x
            // 124.
            Assert.Equal(new Size(175, 124), rotated.Size);
            // the OCR size turned for the rotated page must not carry over to the next one
            Assert.Equal(new Size(124, 175), upright.Size);
        }
    }

    [Fact]
    public void Load_of_a_missing_pdf_prints_the_error_line_and_fails()
    {
        var result = Run(new Dictionary<string, string> { { "consolecomplete", "False" } },
            "0", Path.Combine(folder, "fehlt.pdf"), "124", "175", folder, "x", ".png");
        // With consolecomplete off, the only line is the 0-flagged error line, no 0 end follows,
        // the exit code is 0 and the exception text goes to stderr.
        Assert.Equal(0, result.ExitCode);
        Assert.StartsWith("0 ", result.Lines.Single());
        Assert.Contains("Exception", result.Error);
    }

    [Fact]
    public void Load_with_html_log_but_no_picture_folder_copies_nothing()
    {
        string pdf = PelsariaPdfTestFiles.Make(folder, "beleg.pdf", new[] { "eins" });
        // the HTML log is written before skaproc makes the image folder
        string outdir = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;
        // With loghtml on and savepicture empty, the log lands in the output folder as
        // beleg.0.htm, and none appears in the test folder itself.
        var result = Run(new Dictionary<string, string> { { "loghtml", "True" }, { "savepicture", "" } },
            "0", pdf, "124", "175", outdir, "beleg", ".png");
        Assert.Equal(1, result.ExitCode);
        Assert.True(File.Exists(Path.Combine(outdir, "beleg.0.htm")));
        Assert.Empty(Directory.GetFiles(folder, "*.htm"));
    }

    [Fact]
    public void Stamp_puts_the_metafile_under_the_page_and_prints_its_result_line()
    {
        string pdf = PelsariaPdfTestFiles.Make(folder, "beleg.pdf", new[] { "eins", "zwei" });
        string saved = Path.Combine(folder, "gestempelt.pdf");
        var result = Run(new Dictionary<string, string> { { "consolecomplete", "True" } },
            "1", pdf, MakeEmf(), "1", saved, "true");

        Assert.Equal(1, result.ExitCode);
        Assert.Equal(new[] { "1" }, result.Lines);
        using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(saved))
        {
            // Only the second page receives the picture; the first stays without images.
            Assert.Empty(doc.GetPage(1).GetImages());
            UglyToad.PdfPig.Content.Page page = doc.GetPage(2);
            Assert.Single(page.GetImages());
            Assert.Contains("zwei", page.GetWords().Select(w => w.Text));
            // under the page: the picture is painted before the page's text
            List<string> operators = page.Operations.Select(o => o.Operator).ToList();
            // Do, the operator that paints the image, must occur at an index from 0 up to the
            // first text-showing Tj or TJ, so it is both present and earlier.
            int text = operators.FindIndex(o => o == "Tj" || o == "TJ");
            Assert.InRange(operators.IndexOf("Do"), 0, text);
        }
    }
}

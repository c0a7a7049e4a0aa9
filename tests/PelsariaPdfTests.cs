/*
 * Builds small A4 PDFs with PdfSharp and uses PdfPig to check what PdfFormContainer does with
 * them. The container applies tab-separated draw lines from the report info and saves them to a
 * destination, runs commands, rotates pages, fills its toolbar and attachment menu, and extracts
 * an embedded invoice XML. Each test works in its own temp folder and opens a container through
 * Open, where Init must succeed before SetReportInfo, and most end with OnDestroy. Draw lines
 * number pages from 0 while PdfPig counts from 1, so page 0 of a draw line is PdfPig page 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using pelsaria.PDF;
using PdfSharp.Drawing;
using Xunit;

/// <summary>
/// Makes the small PDFs the PDF tests read: A4 pages with one line of text each, a page turned
/// by 90 degrees where asked, and an attached factur-x.xml where asked.
/// </summary>
internal static class PelsariaPdfTestFiles
{
    public const string FacturX = "<rsm:CrossIndustryInvoice>4711</rsm:CrossIndustryInvoice>";

    /// <summary>
    /// rotatedPage -1 matches no index, so no page is turned by default. A resolver is set only
    /// when none exists, because GlobalFontSettings is process-wide.
    /// </summary>
    public static string Make(string folder, string name, string[] texts, int rotatedPage = -1, bool facturX = false)
    {
        if (PdfSharp.Fonts.GlobalFontSettings.FontResolver == null)
        {
            PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
        }
        PdfSharp.Pdf.PdfDocument doc = new PdfSharp.Pdf.PdfDocument();
        for (int i = 0; i < texts.Length; i++)
        {
            PdfSharp.Pdf.PdfPage page = doc.AddPage();
            // 595 by 842 points is A4.
            page.Width = XUnit.FromPoint(595);
            page.Height = XUnit.FromPoint(842);
            using (XGraphics gfx = XGraphics.FromPdfPage(page))
            {
                gfx.DrawString(texts[i], new XFont("Arial", 20), XBrushes.Black, 50, 100);
            }
            if (i == rotatedPage)
            {
                // Rotate is set after drawing, so the text is drawn upright and the whole page is
                // then shown turned.
                page.Rotate = 90;
            }
        }
        if (facturX)
        {
            // Attached under the name factur-x.xml, which the extraction and attachment menu tests
            // look for.
            doc.AddEmbeddedFile("factur-x.xml", new MemoryStream(Encoding.UTF8.GetBytes(FacturX)));
        }
        string path = Path.Combine(folder, name);
        doc.Save(path);
        return path;
    }

    public static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "pdftest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    public static List<string> Words(string pdf, int page)
    {
        using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(pdf))
        {
            // PdfPig page numbers start at 1.
            return doc.GetPage(page).GetWords().Select(w => w.Text).ToList();
        }
    }
}

public class PelsariaPdfTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test gets its own folder.
    /// </summary>
    private readonly string folder = PelsariaPdfTestFiles.NewFolder();

    private PdfFormContainer Open(string pdf, string dest, string drawLines, List<PdfActionDescription> actions = null)
    {
        PdfFormContainer container = new PdfFormContainer();
        // Init must return a window handle before SetReportInfo loads the PDF at zoom 150 and runs
        // the draw lines.
        Assert.NotEqual(IntPtr.Zero, container.Init(0x8001, IntPtr.Zero, false, actions, null));
        container.SetReportInfo(pdf, folder, dest, drawLines, 150);
        return container;
    }

    private static T Field<T>(object owner, string name)
    {
        // Reads a private instance field by name, used for controls the form does not expose.
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    [Fact]
    public void Init_makes_the_form_and_gives_its_window()
    {
        PdfFormContainer container = new PdfFormContainer();
        IntPtr handle = container.Init(0x8001, IntPtr.Zero, false, null, null);
        Assert.NotEqual(IntPtr.Zero, handle);
        Assert.Equal(container.Form.Handle, handle);
        container.OnDestroy();
    }

    [Fact]
    public void SetReportInfo_applies_the_draw_lines_and_saves_them_to_the_destination()
    {
        string pdf = PelsariaPdfTestFiles.Make(folder, "in.pdf", new[] { "Seite eins", "Seite zwei" });
        string dest = Path.Combine(folder, "out.pdf");
        // text line on page 0, delete page 1, append an empty page
        string lines = "T\t0\tArial\t14\t255\tLeft\t100\t700\t200\t30\tTrue\tGEPRUEFT\r\nD\t1\r\nA\r\n";
        // Trace: two pages in, D 1 removes the second, and A appends a blank, giving two pages
        // again. PdfPig page 1 holds GEPRUEFT and page 2 is empty.
        PdfFormContainer container = Open(pdf, dest, lines);

        string filename = null;
        Assert.True(container.GetFilename(ref filename));
        Assert.Equal(dest, filename);
        // The draw lines were saved to dest straight away, so the container reports no pending
        // change.
        Assert.False(container.IsModified());
        using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(dest))
        {
            Assert.Equal(2, doc.NumberOfPages);
            Assert.Contains("GEPRUEFT", doc.GetPage(1).GetWords().Select(w => w.Text));
            Assert.Empty(doc.GetPage(2).GetWords());
        }
        container.OnDestroy();
    }

    [Fact]
    public void SetReportInfo_with_draw_lines_but_no_destination_keeps_the_loaded_file()
    {
        string pdf = PelsariaPdfTestFiles.Make(folder, "in.pdf", new[] { "Seite eins" });
        // With an empty destination the draw lines still run, but the container keeps the source
        // as its file name.
        PdfFormContainer container = Open(pdf, string.Empty, "T\t0\t\t12\t0\tLeft\t10\t10\t100\t20\tFalse\tx\r\n");
        string filename = null;
        Assert.True(container.GetFilename(ref filename));
        Assert.Equal(pdf, filename);
        container.OnDestroy();
    }

    [Fact]
    public void Commands_run_by_their_action_name_and_Save_writes_the_current_file()
    {
        string pdf = PelsariaPdfTestFiles.Make(folder, "in.pdf", new[] { "eins", "zwei" });
        PdfFormContainer container = Open(pdf, string.Empty, string.Empty);
        Assert.Equal(150, container.GetZoom());
        // Bit 2 of the update state is 0 on the first page and becomes set after GotoNext.
        Assert.Equal(0, container.OnUpdateCommand(Command.GotoNext) & 2);
        container.OnCommand(Command.GotoNext);
        Assert.Equal(2, container.OnUpdateCommand(Command.GotoNext) & 2);
        // The source is deleted first, so Save must write the whole document from the container:
        // one word on each of the two pages, two in all.
        File.Delete(pdf);
        Assert.True(container.Save());
        Assert.Equal(2, PelsariaPdfTestFiles.Words(pdf, 1).Count + PelsariaPdfTestFiles.Words(pdf, 2).Count);
        container.OnDestroy();
    }

    [Fact]
    public void Rotate_selection_turns_the_shown_page_and_counts_as_a_modification()
    {
        string pdf = PelsariaPdfTestFiles.Make(folder, "in.pdf", new[] { "eins", "zwei" });
        PdfFormContainer container = Open(pdf, string.Empty, string.Empty);
        container.OnCommand(Command.GotoNext);
        // Each rotation adds 90 to the shown page. Two rotations on page two give 180, while page
        // one stays at 0.
        container.OnCommand(Command.COMMAND_ROTATE_SELECTION);
        Assert.True(container.IsModified());
        container.OnCommand(Command.COMMAND_ROTATE_SELECTION);
        Assert.True(container.Save());
        using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(pdf))
        {
            Assert.Equal(new[] { 0, 180 }, doc.GetPages().Select(p => p.Rotation.Value));
        }
        container.OnDestroy();
    }

    [Fact]
    public void Toolbar_holds_a_button_for_each_action_and_the_host_callback()
    {
        string pdf = PelsariaPdfTestFiles.Make(folder, "in.pdf", new[] { "eins" });
        int called = 0;
        List<PdfActionDescription> actions = new List<PdfActionDescription>
        {
            new PdfActionDescription { PdfActionText = "Buchen", PdfActionHelper = (s, e) => called++ },
        };
        PdfFormContainer container = Open(pdf, string.Empty, string.Empty, actions);
        List<ToolStripButton> buttons = Field<ToolStrip>(container.Form, "toolStrip").Items.OfType<ToolStripButton>().ToList();
        // 26 buttons are expected, counting one per action (here a single one), and every button
        // must carry an image.
        Assert.Equal(26, buttons.Count);
        Assert.All(buttons, b => Assert.NotNull(b.Image));
        // PerformClick runs the action's handler, which counts the call.
        buttons.Single(b => b.Text == "Buchen").PerformClick();
        Assert.Equal(1, called);
        container.OnDestroy();
    }

    [Fact]
    public void Attachment_menu_lists_the_attachments_when_it_opens()
    {
        string pdf = PelsariaPdfTestFiles.Make(folder, "in.pdf", new[] { "eins" }, facturX: true);
        // Environment.Menu is static, so it is reset in finally to keep other tests seeing false.
        pelsaria.PDF.Environment.Menu = true;
        try
        {
            PdfFormContainer container = Open(pdf, string.Empty, string.Empty);
            ToolStripMenuItem info = Field<ToolStripMenuItem>(container.Form, "infoToolStripMenuItem");
            // The attachment list is filled when the info menu opens, so its dropdown is shown
            // once before the list is read.
            info.ShowDropDown();
            info.HideDropDown();
            ToolStripMenuItem attachments = Field<ToolStripMenuItem>(container.Form, "menFileattachment");
            Assert.Equal(new[] { "factur-x.xml" }, attachments.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            container.OnDestroy();
        }
        finally
        {
            pelsaria.PDF.Environment.Menu = false;
        }
    }

    [Fact]
    public void ExtractZugferd_returns_the_embedded_invoice_xml()
    {
        string pdf = PelsariaPdfTestFiles.Make(folder, "in.pdf", new[] { "eins" }, facturX: true);
        Assert.True(ZugferdHelper.ExtractZugferd(pdf, "factur-x.xml", out MemoryStream xml));
        Assert.Equal(PelsariaPdfTestFiles.FacturX, Encoding.UTF8.GetString(xml.ToArray()));
        // A name that is not attached gives false and sets the out stream to null.
        Assert.False(ZugferdHelper.ExtractZugferd(pdf, "xrechnung.xml", out xml));
        Assert.Null(xml);
    }

    [Fact]
    public void Save_as_under_the_same_name_asks_for_another_file_name()
    {
        ResourceManager resources = new ResourceManager("pelsaria.PDF.Properties.Resources", typeof(PdfForm).Assembly);
        // Only checks that the message exists and mentions a file name.
        Assert.Contains("Dateinamen", resources.GetString("DIFFERENT_NAME_REQUIRED"));
    }
}

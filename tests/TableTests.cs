/*
 * Drives the table form through its container as a host would. The constructor sets de-AT for both
 * cultures, creates the container and gets the form from the handle Init returns. Dispose calls
 * OnDestroy, restores the cultures and deletes the temporary folder. Tests hand the container a
 * three-row account rowset and read the list view, the info label and the files that the export
 * buttons write into the report folder. Column clicks are raised through ListView's protected
 * OnColumnClick by reflection, and a timer in ClickAndAccept answers the export dialogs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using pelsaria.Table;
using Xunit;

public class TableTests : IDisposable
{
    /// <summary>
    /// Unique per test instance and passed to SetReportInfo as the export folder, so an export test
    /// can list exactly the files it caused.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "table_" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Both cultures are read before the constructor replaces them.
    /// </summary>
    private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
    private readonly CultureInfo oldUICulture = Thread.CurrentThread.CurrentUICulture;
    // RsDataType numbers as the host passes them (the enum is an embedded interop type, not visible here).
    private const int Bool = 0, Long = 1, Money = 4, DateTime_ = 5, String = 7;

    private readonly TableFormContainer container;
    private readonly TableForm form;

    public TableTests()
    {
        Directory.CreateDirectory(dir);
        // The container takes its number format from the UI culture once, when its type is first
        // used (so before the first container is made); the dates follow the culture.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-AT");
        container = new TableFormContainer();
        // Init receives 0x8001 and no parent; Control.FromHandle turns the returned handle back
        // into the managed form.
        form = (TableForm)Control.FromHandle(container.Init(0x8001, IntPtr.Zero));
    }

    public void Dispose()
    {
        container.OnDestroy();
        Thread.CurrentThread.CurrentCulture = oldCulture;
        Thread.CurrentThread.CurrentUICulture = oldUICulture;
        Directory.Delete(dir, true);
    }

    // Accounts: number, name, balance in EUR, a hidden column, paid, due date.
    private static Rowset MakeRowset()
    {
        var rowset = new Rowset();
        // Six column slots. Slot 3 has an empty caption and is expected to stay hidden, so the
        // list view ends up with five columns.
        RowsetType type = rowset.CreateRowsetType(6);
        type.AddCol(0, "knr", "Konto", Long);
        type.AddCol(1, "name", "Bezeichnung", String);
        type.AddCol(2, "saldo", "Saldo", Money);
        type.AddCol(3, "intern", "", Long);
        type.AddCol(4, "bez", "Bezahlt", Bool);
        type.AddCol(5, "faellig", "Fällig", DateTime_);
        // The currency row sets EUR for column 2 only; each data row links to it, so the balance
        // shows with EUR while the other columns stay plain.
        Row currencies = rowset.AddCurrency();
        currencies.SetCurreny(2, "EUR");
        // Rows are added out of account order (20001, 20003, 20002), so sorting by the first
        // column visibly changes the list.
        AddRow(rowset, currencies, 20001, "Muster GmbH", 1234.5m, true, new DateTime(2024, 3, 15));
        // The only due date with a time of day; it shows as 01.04.2024 14:30, while the others
        // show the date alone.
        AddRow(rowset, currencies, 20003, "Alpha KG", -80m, false, new DateTime(2024, 4, 1, 14, 30, 0));
        AddRow(rowset, currencies, 20002, "Zeta OG", 7m, true, new DateTime(2024, 2, 29));
        return rowset;
    }

    private static void AddRow(Rowset rowset, Row currencies, int knr, string name, decimal saldo, bool paid, DateTime due)
    {
        Row row = rowset.AddNew();
        row.SetCurrencies(currencies);
        row.SetReportData(0, knr);
        row.SetReportData(1, name);
        row.SetReportData(2, saldo);
        // Every row gets 99 in the hidden column, and 99 appears neither in the list nor in the
        // exported lines.
        row.SetReportData(3, 99);
        row.SetReportData(4, paid);
        row.SetReportData(5, due);
    }

    private T Find<T>(string name) where T : Control
    {
        // Looks only at the form's direct children, so the named control must sit on the form
        // itself.
        return (T)form.Controls[name];
    }

    private string[] Texts(ListViewItem item)
    {
        // One text per shown column, so the hidden column's subitem is not read.
        var texts = new string[form.ListView.Columns.Count];
        for (int i = 0; i < texts.Length; i++)
            texts[i] = item.SubItems[i].Text;
        return texts;
    }

    // Shows the form as the host does and switches off opening the file after saving.
    private void ShowWithRowset()
    {
        container.SetReportData("Mandant", String, "Muster GmbH");
        container.SetRowset(MakeRowset());
        container.SetReportInfo("Saldenliste", dir);
        container.Show();
        Find<CheckBox>("checkViewFile").Checked = false;
    }

    // Clicks the export button; a timer presses the accept button of the dialog it opens on this
    // thread (or closes it, should it still be open a moment later).
    private void ClickAndAccept(string button)
    {
        // The first modal dialog found gets its accept button clicked; any modal dialog still
        // found on a later tick is closed instead.
        bool pressed = false;
        using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Non-modal forms are skipped, and InvokeRequired skips forms that belong to
                    // other threads.
                    if (!f.Modal || f.InvokeRequired)
                        continue;
                    if (!pressed && f.AcceptButton != null)
                        f.AcceptButton.PerformClick();
                    else
                        f.Close();
                    pressed = true;
                    // Only one dialog is handled per tick.
                    return;
                }
            };
            timer.Start();
            // PerformClick does not return while the modal dialog runs its own message loop. The
            // WinForms timer ticks inside that loop, which is how the dialog gets answered.
            // Disposing the timer afterwards stops it.
            Find<Button>(button).PerformClick();
        }
    }

    [Fact]
    public void Init_GivesTheHandleOfTheTableForm()
    {
        Assert.NotNull(form);
        Assert.True(form.IsHandleCreated);
    }

    [Fact]
    public void SetRowset_ShowsShownColumnsRowsAndInfoLine()
    {
        container.SetReportData("Mandant", String, "Muster GmbH");
        container.SetReportData("Stichtag", DateTime_, new DateTime(2024, 12, 31));
        container.SetReportData("Summe", Money, 1161.5m);
        container.SetReportData("Nur offene", Bool, false);
        container.SetReportData("Jahr", Long, 2024);
        container.SetReportData("Leer", String, (string)null);
        container.SetRowset(MakeRowset());

        ListView lv = form.ListView;
        Assert.Equal(new[] { "Konto", "Bezeichnung", "Saldo", "Bezahlt", "Fällig" },
            new[] { lv.Columns[0].Text, lv.Columns[1].Text, lv.Columns[2].Text, lv.Columns[3].Text, lv.Columns[4].Text });
        Assert.Equal(5, lv.Columns.Count);
        Assert.Equal(3, lv.Items.Count);
        Assert.Equal(new[] { "20001", "Muster GmbH", "1.234,50 EUR", "Ja", "15.03.2024" }, Texts(lv.Items[0]));
        Assert.Equal(new[] { "20003", "Alpha KG", "-80,00 EUR", "Nein", "01.04.2024 14:30" }, Texts(lv.Items[1]));
        // Report data appear as name: value in call order. The date uses the full general format,
        // money shows without currency, the boolean shows as False and the null string is left
        // out. The row count comes last.
        Assert.Equal("Mandant: Muster GmbH, Stichtag: 31.12.2024 00:00:00, Summe: 1.161,50, Nur offene: False, Jahr: 2024, 3 Zeilen",
            Find<Label>("labelReport").Text);
    }

    [Fact]
    public void SetRowset_Again_ReplacesColumnsRowsAndCount()
    {
        container.SetRowset(MakeRowset());
        // A second SetRowset replaces the first one instead of appending to it. The label shows
        // only the count because this test set no report data.
        container.SetRowset(MakeRowset());

        Assert.Equal(5, form.ListView.Columns.Count);
        Assert.Equal(3, form.ListView.Items.Count);
        Assert.Equal("3 Zeilen", Find<Label>("labelReport").Text);
    }

    [Fact]
    public void ColumnClick_SortsByThatColumn_AgainTurnsTheOrder()
    {
        ShowWithRowset();
        // OnColumnClick is protected on ListView, so it is invoked by reflection to raise the same
        // event a header click would.
        MethodInfo onColumnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);

        onColumnClick.Invoke(form.ListView, new object[] { new ColumnClickEventArgs(1) });
        // The first click on the name column sorts Alpha, Muster, Zeta; a second click on the same
        // column reverses that order.
        Assert.Equal(new[] { "Alpha KG", "Muster GmbH", "Zeta OG" },
            new[] { form.ListView.Items[0].SubItems[1].Text, form.ListView.Items[1].SubItems[1].Text, form.ListView.Items[2].SubItems[1].Text });

        onColumnClick.Invoke(form.ListView, new object[] { new ColumnClickEventArgs(1) });
        Assert.Equal("Zeta OG", form.ListView.Items[0].SubItems[1].Text);
        Assert.Equal("Alpha KG", form.ListView.Items[2].SubItems[1].Text);
    }

    [Fact]
    public void ColumnClick_OnTheFirstColumn_SortsAtOnce()
    {
        ShowWithRowset();
        MethodInfo onColumnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);

        // The first column also sorts ascending on its first click, giving 20001, 20002, 20003
        // instead of the insertion order.
        onColumnClick.Invoke(form.ListView, new object[] { new ColumnClickEventArgs(0) });

        Assert.Equal(new[] { "20001", "20002", "20003" },
            new[] { form.ListView.Items[0].Text, form.ListView.Items[1].Text, form.ListView.Items[2].Text });
    }

    [Fact]
    public void SetRowset_WithAnUnsetColumnSlot_ShowsTheOtherColumnsAndAllRows()
    {
        var rowset = new Rowset();
        // Slot 1 is never given a column; the list shows the two set columns and the row's values
        // in slot order.
        RowsetType type = rowset.CreateRowsetType(3);
        type.AddCol(0, "knr", "Konto", Long);
        type.AddCol(2, "name", "Bezeichnung", String);
        Row row = rowset.AddNew();
        row.SetReportData(0, 20001);
        row.SetReportData(2, "Muster GmbH");

        container.SetRowset(rowset);

        Assert.Equal(2, form.ListView.Columns.Count);
        Assert.Equal(1, form.ListView.Items.Count);
        Assert.Equal(new[] { "20001", "Muster GmbH" }, Texts(form.ListView.Items[0]));
    }

    [Fact]
    public void TextExport_WritesTitleInfoHeaderAndAllRows()
    {
        ShowWithRowset();

        ClickAndAccept("btnExport");

        // The file is named after the report title with .txt. Its first line joins the title and
        // the info text with a semicolon, followed by the header and one line per row in list
        // order.
        string[] lines = File.ReadAllLines(Path.Combine(dir, "Saldenliste.txt"));
        Assert.Equal(new[]
        {
            "Saldenliste;Mandant: Muster GmbH, 3 Zeilen",
            "Konto;Bezeichnung;Saldo;Bezahlt;Fällig;",
            "20001;Muster GmbH;1.234,50 EUR;Ja;15.03.2024;;",
            "20003;Alpha KG;-80,00 EUR;Nein;01.04.2024 14:30;;",
            "20002;Zeta OG;7,00 EUR;Ja;29.02.2024;;",
        }, lines);
    }

    [Fact]
    public void CsvExport_OfSelection_WritesOnlyTheCheckedRows()
    {
        ShowWithRowset();
        form.ListView.Items[0].Checked = true;
        form.ListView.Items[2].Checked = true;
        Find<CheckBox>("checkSelectedOnly").Checked = true;

        ClickAndAccept("btnExcelExport");

        string[] lines = File.ReadAllLines(Path.Combine(dir, "Saldenliste.csv"));
        // Four lines: the title, the header and the two checked rows; the unchecked 20003 is left
        // out.
        Assert.Equal(4, lines.Length);
        Assert.Equal("20001;Muster GmbH;1.234,50 EUR;Ja;15.03.2024;;", lines[2]);
        Assert.Equal("20002;Zeta OG;7,00 EUR;Ja;29.02.2024;;", lines[3]);
    }

    [Fact]
    public void Export_OfSelection_WithNoRowChecked_WritesNothing()
    {
        ShowWithRowset();
        Find<CheckBox>("checkSelectedOnly").Checked = true;

        ClickAndAccept("btnExcelExport");

        // With selection-only on and no row checked, no file is created and the report folder
        // stays empty.
        Assert.Empty(Directory.GetFiles(dir));
    }
}

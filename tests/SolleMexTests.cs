/*
 * Runs AccountingExport end to end for a number of format names. Each test initializes an export
 * with a format, points ExportPath at export.txt in a temporary folder of its own, posts records
 * built by the two builder helpers and reads the written files back as lines. The export also
 * writes companion master-data files into the same folder, and the tests look in them for the
 * posted account, company and city. The constructor switches the thread culture to de-AT and
 * Dispose restores it, so amounts are expected with a decimal comma. One test sets the invariant
 * culture itself to show that the comma does not depend on the culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using SolleMex;
using SolleMex.Schema;
using Xunit;

public class SolleMexTests : IDisposable
{
    /// <summary>
    /// Each test instance gets a fresh folder, so files from one test never meet those of another;
    /// Dispose deletes it with all its contents.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "sollemex_" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// This is captured before the constructor changes the culture, so Dispose can give the runner
    /// thread its own culture back.
    /// </summary>
    private readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;

    public SolleMexTests()
    {
        Directory.CreateDirectory(dir);
        // This sets the number formatting the expected strings assume, for example 120m written as
        // 120,00.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
    }

    public void Dispose()
    {
        Thread.CurrentThread.CurrentCulture = oldCulture;
        Directory.Delete(dir, true);
    }

    // A revenue invoice: debtor 20001 against revenue 4000, 120,00 with 20,00 tax, cost centre, master data.
    private static cPostingRecord RevenueRecord(AccountingExport export)
    {
        // The record is begun on the same export that later posts it, which is why the helpers
        // take that export as their argument.
        cPostingRecord record = export.BeginPostingRecord();
        record.PostingHeader.DocumentDate = new DateTime(2024, 3, 15);
        record.PostingHeader.DocumentNumber = "R-100";
        record.PostingHeader.DocumentNumberRange = "AR";
        cPostingLine line = record.AddPostingLine();
        line.PostingType = PostType.RevenuePosting;
        line.DebitAccount = "20001";
        line.DebitAccountType = AccountType.DebtorAccount;
        line.CreditAccount = "4000";
        line.AccountNumber = "20001";
        line.CompanyName = "Muster GmbH";
        line.Adress = "Hauptstrasse 1";
        line.PostalCode = "1010";
        line.City = "Wien";
        line.Country = "AT";
        // Gross 120 with tax 20 leaves a net of 100, which the cost-centre test expects as 100,00.
        line.PostingAmount = 120m;
        line.TaxAmount = 20m;
        line.TaxRate = 20m;
        line.TaxCode = "1";
        line.CostCenter = "KST1";
        line.PostingText = "Erloes";
        // This asks for a master-data line for this account, which the tests find by company name
        // and city.
        line.WritePekoFile = true;
        return record;
    }

    // An expense record with two lines: creditor 30001 against 7000 and 7100.
    private static cPostingRecord ExpenseRecord(AccountingExport export)
    {
        cPostingRecord record = export.BeginPostingRecord();
        record.PostingHeader.DocumentDate = new DateTime(2024, 3, 16);
        record.PostingHeader.DocumentNumber = "E-200";
        record.PostingHeader.DocumentNumberRange = "ER";
        // Two lines sit under one header, each 60 with 10 input tax; the second line's account
        // 7100 and text Aufwand 1 are what the format test looks for.
        for (int i = 0; i < 2; i++)
        {
            cPostingLine line = record.AddPostingLine();
            line.PostingType = PostType.ExpensePosting;
            line.DebitAccount = i == 0 ? "7000" : "7100";
            line.CreditAccount = "30001";
            line.CreditAccountType = AccountType.CreditorAccount;
            line.AccountNumber = "30001";
            line.CompanyName = "Lieferant KG";
            line.PostingAmount = 60m;
            line.InputTaxAmount = 10m;
            line.TaxRate = 20m;
            line.PostingText = "Aufwand " + i;
        }
        return record;
    }

    /// <summary>
    /// Each call builds a new export and hands it to every builder, so the records belong to the
    /// export that posts them. Post results are not checked here, and the returned path is always
    /// export.txt in the test folder.
    /// </summary>
    private string Export(string format, params Func<AccountingExport, cPostingRecord>[] records)
    {
        var export = new AccountingExport();
        export.Initialize(format);
        string path = Path.Combine(dir, "export.txt");
        export.ExportPath = path;
        foreach (var make in records)
            export.Post(make(export));
        return path;
    }

    private string[] Rows(string name)
    {
        return File.ReadAllLines(Path.Combine(dir, name), System.Text.Encoding.Default);
    }

    /// <summary>
    /// Each case gives the format, the companion file holding the master data, the line count of
    /// export.txt, the separator and the fields per line. A count of 0 skips the field check; with
    /// separator '\0' and count 1, the check only asserts that no line contains a NUL character.
    /// </summary>
    [Theory]
    [InlineData("RZL", "export_Peko.txt", 5, ';', 38)]
    [InlineData("BMD", "export_Peko.txt", 3, '\0', 1)]
    [InlineData("EU FIBU", "export_DEBI.txt", 3, '\t', 0)]
    [InlineData("IGEL", "export_Peko.txt", 4, ',', 52)]
    [InlineData("DVO", "export_Peko.txt", 5, '\0', 0)]
    [InlineData("BMD NTCS", "export_Peko.txt", 5, ';', 30)]
    public void EachFormatWritesBothRecordsAndTheMasterData(string format, string pekoFile, int rows, char separator, int columns)
    {
        Export(format, RevenueRecord, ExpenseRecord);
        string[] lines = Rows("export.txt");
        Assert.Equal(rows, lines.Length);
        if (columns > 0)
            Assert.All(lines, l => Assert.Equal(columns, l.Split(separator).Length));
        Assert.Contains(lines, l => l.Contains("20001") && l.Contains("4000"));
        Assert.Contains(lines, l => l.Contains("7100") && l.Contains("Aufwand 1"));
        Assert.Contains(Rows(pekoFile), l => l.Contains("Muster GmbH") && l.Contains("Wien"));
        // For this format every line must be as long as the first, so the records are fixed-width.
        if (format == "BMD")
            Assert.All(lines, l => Assert.Equal(lines[0].Length, l.Length));
    }

    [Fact]
    public void DatevCsvHas116ColumnsAndATimestampInItsHeader()
    {
        // One second of slack on each side allows for the time the export takes between the two
        // clock readings.
        DateTime before = DateTime.Now.AddSeconds(-1);
        Export("DATEV CSV", RevenueRecord, ExpenseRecord);
        string[] lines = Rows("export.txt");
        Assert.Equal(5, lines.Length);
        string[] header = lines[0].Split(';');
        Assert.Equal("\"EXTF\"", header[0]);
        // Field 5 of the header line must parse as a local time of 17 digits, down to
        // milliseconds.
        DateTime stamp = DateTime.ParseExact(header[5], "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
        Assert.InRange(stamp, before, DateTime.Now.AddSeconds(1));
        // The revenue record has one line and the expense record two, so after the header and the
        // line before the bookings there are 3 booking lines, 5 in all; every line after the
        // header has 116 fields.
        Assert.All(lines.Skip(1), l => Assert.Equal(116, l.Split(';').Length));
        // The revenue booking is the third line: the amount 120,00, then the debit/credit flag S
        // in quotes.
        Assert.StartsWith("120,00;\"S\"", lines[2]);
        Assert.Contains(Rows("export_Peko.txt"), l => l.StartsWith("20001;") && l.Contains("\"Muster GmbH\""));
    }

    [Fact]
    public void Win1AFibuWritesSectionsAndDebtorFile()
    {
        var export = new AccountingExport();
        export.Initialize("Win1A-Fibu");
        export.ExportPath = Path.Combine(dir, "export.txt");
        export.Post(RevenueRecord(export));
        export.Post(ExpenseRecord(export));
        string[] lines = Rows("export.txt");
        Assert.Equal("[MANAGER-SOFTWARE-FiBu-Buchungen-Version-002]", lines[0]);
        // The range-AR row holds the date as day/month/year without leading zeros, the document
        // number, an empty field, the text, tax code 1, both accounts, the amount and rate 20.
        Assert.Contains("AR;15/3/2024;R-100;;Erloes;1;20001;4000;120,00;20;", lines.Single(l => l.StartsWith("AR;")));
        // Only one line is the bare section title; the file also holds a titles line that starts
        // with the same text followed by a colon.
        Assert.Equal(1, lines.Count(l => l == "[Splitbuchungen]"));
        Assert.Contains(Rows("export_Debitoren.txt"), l => l.StartsWith("20001;Muster GmbH;"));
    }

    [Fact]
    public void UnknownFormatIgnoresPathAndPosts()
    {
        var export = new AccountingExport();
        // With an unknown format name, setting ExportPath has no effect, so it reads back empty,
        // and Post returns false.
        export.Initialize("XYZ");
        export.ExportPath = Path.Combine(dir, "export.txt");
        Assert.Equal(string.Empty, export.ExportPath);
        Assert.False(export.Post(RevenueRecord(export)));
    }

    // Slip: getPostingAmount never assigned grossAmount, so betrag and kobetrag were 0,00.
    [Fact]
    public void BmdNtcsBooksTheAmountAndTheCostCentreAmount()
    {
        Export("BMD NTCS", RevenueRecord);
        string[] lines = Rows("export.txt");
        // Columns are found by their titles in the first line rather than by position; the second
        // line is the booking and the third the cost-centre line.
        string[] titles = lines[0].Split(';');
        string[] booking = lines[1].Split(';');
        string[] cost = lines[2].Split(';');
        Assert.Equal("120,00", booking[Array.IndexOf(titles, "betrag")]);
        Assert.Equal("20,00", booking[Array.IndexOf(titles, "steuer")]);
        // The cost-centre amount is the net: 120 minus 20 tax.
        Assert.Equal("100,00", cost[Array.IndexOf(titles, "kobetrag")]);
    }

    // Slip: ExportWin1A_FIBU.Post never set its success flag.
    [Fact]
    public void Win1AFibuPostReportsSuccessAndCounts()
    {
        var export = new AccountingExport();
        export.Initialize("Win1A-Fibu");
        export.ExportPath = Path.Combine(dir, "export.txt");
        Assert.True(export.Post(RevenueRecord(export)));
        Assert.True(export.Post(ExpenseRecord(export)));
        // The count follows posted records, not lines: two records with three lines in all give 2.
        Assert.Equal(2, export.GetNoPostings);
    }

    // Slip: EU FIBU carried the accounts already written over from line 0 only.
    [Fact]
    public void EuFibuWritesEachAccountOfARecordOnce()
    {
        // One record with three debtor lines: 20001 from RevenueRecord, plus 20002 and 20003 added
        // here. Each must appear exactly once, in this order, in the debtor file.
        Export("EU FIBU", e =>
        {
            cPostingRecord record = RevenueRecord(e);
            foreach (string account in new[] { "20002", "20003" })
            {
                cPostingLine line = record.AddPostingLine();
                line.PostingType = PostType.RevenuePosting;
                line.DebitAccount = line.AccountNumber = account;
                line.DebitAccountType = AccountType.DebtorAccount;
                line.CreditAccount = "4000";
                line.PostingAmount = 12m;
                line.CompanyName = "Kunde " + account;
            }
            return record;
        });
        // The first tab-separated field of each debtor line is its account.
        string[] accounts = Rows("export_DEBI.txt").Select(l => l.Split('\t')[0]).ToArray();
        Assert.Equal(new[] { "20001", "20002", "20003" }, accounts);
    }

    [Fact]
    public void DatevCsvWritesADecimalCommaWhateverTheCulture()
    {
        // This overrides the constructor's de-AT culture for this test only; Dispose still
        // restores the original.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Export("DATEV CSV", RevenueRecord);
        Assert.StartsWith("120,00;\"S\"", Rows("export.txt")[2]);
    }

    [Fact]
    public void DvoDoublesQuotesInThePostingTextAndTheName()
    {
        Export("DVO", e =>
        {
            cPostingRecord record = RevenueRecord(e);
            // Quotes in both the text and the name must come out doubled inside a quoted field, as
            // the two Contains checks below spell out.
            record.GetPostingLine(0).PostingText = "Miete \"Lager\"";
            record.GetPostingLine(0).CompanyName = "Gasthof \"Sonne\"";
            return record;
        });
        Assert.Contains(",\"Miete \"\"Lager\"\"\",", Rows("export.txt").Last());
        Assert.Contains(Rows("export_Peko.txt"), l => l.Contains(",\"Gasthof \"\"Sonne\"\"\","));
    }

    [Fact]
    public void DvoMasterRecordKeepsTheAccountNumberOfTheBookingLines()
    {
        Export("DVO", RevenueRecord);
        Assert.StartsWith("10,0020001,", Rows("export_Peko.txt")[0]);
    }

    [Fact]
    public void IgelMasterRecordKeepsItsColumnsWithoutAType()
    {
        Export("IGEL", e =>
        {
            cPostingRecord record = RevenueRecord(e);
            cPostingLine line = record.AddPostingLine();
            // A transfer line to 2800 with no account type set adds a second master line, which
            // must have as many comma-separated fields as the first.
            line.PostingType = PostType.TransferPosting;
            line.DebitAccount = line.AccountNumber = "2800";
            line.CreditAccount = "4000";
            line.PostingAmount = 5m;
            line.CompanyName = "Bank";
            return record;
        });
        string[] peko = Rows("export_Peko.txt");
        Assert.Equal(2, peko.Length);
        Assert.Equal(peko[0].Split(',').Length, peko[1].Split(',').Length);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void RzlCompoundClearingBalancesAgainstTheSummaryLine(bool sameDebtor)
    {
        // A clearing record for the open item R-100 with two payment lines of 100 and 50. With
        // sameDebtor both lines credit 20001; otherwise they credit 20001 and 20002.
        Export("RZL", e =>
        {
            cPostingRecord record = e.BeginPostingRecord();
            record.PostingHeader.DocumentDate = new DateTime(2024, 4, 2);
            record.PostingHeader.DocumentNumber = "Z-1";
            record.PostingHeader.DocumentNumberRange = "BK";
            record.PostingHeader.UnpaidItemNumber = "R-100";
            foreach (string account in new[] { "20001", "20002" })
            {
                cPostingLine line = record.AddPostingLine();
                line.PostingType = PostType.ClearUnpaidAmount;
                line.DebitAccount = "2800";
                line.DebitAccountType = AccountType.PersonalAssetAccount;
                line.CreditAccount = sameDebtor ? "20001" : account;
                line.CreditAccountType = AccountType.DebtorAccount;
                line.PostingAmount = account == "20001" ? 100m : 50m;
                line.PostingText = "Zahlung";
            }
            return record;
        });
        string[] lines = Rows("export.txt");
        // column 6 is the first amount column: each line's own row takes the other side of the summary
        Func<string, bool> inFirst = l => l.Split(';')[6] != "0,00";
        // The first line is the summary, and each later line must differ from it in whether column
        // 6 holds a non-zero amount.
        Assert.All(lines.Skip(1), l => Assert.NotEqual(inFirst(lines[0]), inFirst(l)));
    }

    [Fact]
    public void Win1AFibuSplitRowLeavesTheSecondCurrencyAmountEmpty()
    {
        Export("Win1A-Fibu", ExpenseRecord);
        string[] lines = Rows("export.txt");
        // The titles line begins with "[Splitbuchungen]:", which is 17 characters, and
        // Substring(17) strips that before splitting.
        string[] titles = lines.First(l => l.StartsWith("[Splitbuchungen]:")).Substring(17).Split(';');
        // The row right after the last bare section title is a split row, read against those
        // titles.
        string[] split = lines[Array.LastIndexOf(lines, "[Splitbuchungen]") + 1].Split(';');
        Assert.Equal("", split[Array.IndexOf(titles, ".Betrag_in_Zweitwaehrung")]);
    }
}

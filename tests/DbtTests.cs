/*
 * Checks that DocumentTransfer describes a folder's files in a document.xml, which GenerateXml
 * writes into that folder, and that GenerateZipFile then packs it together with the files. An
 * empty folder is expected to yield neither. Each test works in fresh temp folders from NewDir and
 * deletes them at the end.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using pelsaria.DBT;
using Xunit;

public class DbtTests
{
    private static string NewDir()
    {
        // The Guid in "N" form gives each call a separate folder, so files from one test cannot
        // show up in another.
        string dir = Path.Combine(Path.GetTempPath(), "dbt-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void FolderBecomesDocumentXmlAndZip()
    {
        string dir = NewDir(), outDir = NewDir();
        File.WriteAllText(Path.Combine(dir, "re_0815.pdf"), "%PDF-1.4 a");
        File.WriteAllText(Path.Combine(dir, "beleg 2.jpg"), "b");
        var transfer = new DocumentTransfer(dir);

        // The description and the numbers 29098 and 55003 come back below as the header's
        // description and consultantNumber.
        Assert.True(transfer.GenerateXml("Testsoftware 1.0", "Belege März", 29098, 55003, "Muster GmbH"));
        string zipFile = Path.Combine(outDir, "transfer.zip");
        Assert.True(transfer.GenerateZipFile(zipFile));

        XNamespace ns = "http://xml.datev.de/bedi/tps/document/v05.0";
        XDocument doc = XDocument.Load(Path.Combine(dir, "document.xml"));
        Assert.Equal("5.0", (string)doc.Root.Attribute("version"));
        Assert.Equal("Testsoftware 1.0", (string)doc.Root.Attribute("generatingSystem"));
        XElement header = doc.Root.Element(ns + "header");
        // The header children are expected in exactly this order, not only present.
        Assert.Equal(new[] { "date", "description", "consultantNumber", "clientNumber", "clientName" }, header.Elements().Select(e => e.Name.LocalName));
        Assert.Equal("Belege März", (string)header.Element(ns + "description"));
        Assert.Equal("29098", (string)header.Element(ns + "consultantNumber"));
        XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
        var extensions = doc.Descendants(ns + "extension").ToArray();
        // Files are listed by name: "beleg 2.jpg" comes before "re_0815.pdf", though it was
        // written second, and document.xml itself is not listed.
        Assert.Equal(new[] { "beleg 2.jpg", "re_0815.pdf" }, extensions.Select(e => (string)e.Attribute("name")));
        Assert.All(extensions, e => Assert.Equal("File", (string)e.Attribute(xsi + "type")));
        using (ZipArchive zip = ZipFile.OpenRead(zipFile))
        {
            // The zip is expected to hold document.xml first, then the files in the same order,
            // with their content unchanged.
            Assert.Equal(new[] { "document.xml", "beleg 2.jpg", "re_0815.pdf" }, zip.Entries.Select(e => e.FullName));
            using (var reader = new StreamReader(zip.GetEntry("re_0815.pdf").Open()))
                Assert.Equal("%PDF-1.4 a", reader.ReadToEnd());
        }
        Directory.Delete(dir, true);
        Directory.Delete(outDir, true);
    }

    [Fact]
    public void EmptyFolderGivesNoTransferAndNoZipWithoutDocumentXml()
    {
        string dir = NewDir();
        var transfer = new DocumentTransfer(dir);

        // With no files, GenerateXml reports false, so no document.xml exists. GenerateZipFile
        // then reports false and leaves no zip behind.
        Assert.False(transfer.GenerateXml("Testsoftware", "", 0, 0, ""));
        Assert.False(transfer.GenerateZipFile(Path.Combine(dir, "x.zip")));
        Assert.False(File.Exists(Path.Combine(dir, "x.zip")));
        Directory.Delete(dir, true);
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace pelsaria.DBT
{
    /// <summary>
    /// DATEV document transfer (Belegtransfer) of one folder: document.xml in DATEV's XML
    /// interface format (document v05.0) lists the folder's files, and the zip holds both.
    /// </summary>
    public class DocumentTransfer
    {
        public const string XmlFileName = "document.xml";

        private static readonly XNamespace ns = "http://xml.datev.de/bedi/tps/document/v05.0";

        private static readonly XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";

        private readonly string dmsBaseDir;

        public DocumentTransfer(string dmsBaseDir)
        {
            this.dmsBaseDir = dmsBaseDir;
        }

        private string XmlPath
        {
            get { return Path.Combine(this.dmsBaseDir, XmlFileName); }
        }

        private string[] GetDocuments()
        {
            return Directory.GetFiles(this.dmsBaseDir)
                .Where(f => !string.Equals(Path.GetFileName(f), XmlFileName, StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToArray();
        }

        /// <summary>
        /// Writes document.xml into the folder, one document per file. False when the folder holds
        /// no file or cannot be written. Numbers of 0 or less are left out (they are optional).
        /// </summary>
        public bool GenerateXml(string softwareName, string description, int consultantNumber, int clientNumber, string clientName)
        {
            try
            {
                string[] documents = this.GetDocuments();
                if (documents.Length == 0)
                    return false;
                XElement header = new XElement(ns + "header", new XElement(ns + "date", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")));
                if (!string.IsNullOrEmpty(description))
                    header.Add(new XElement(ns + "description", description));
                if (consultantNumber > 0)
                    header.Add(new XElement(ns + "consultantNumber", consultantNumber));
                if (clientNumber > 0)
                    header.Add(new XElement(ns + "clientNumber", clientNumber));
                if (!string.IsNullOrEmpty(clientName))
                    header.Add(new XElement(ns + "clientName", clientName));
                XElement archive = new XElement(ns + "archive",
                    new XAttribute(XNamespace.Xmlns + "xsi", xsi),
                    new XAttribute(xsi + "schemaLocation", ns.NamespaceName + " Document_v050.xsd"),
                    new XAttribute("version", "5.0"),
                    new XAttribute("generatingSystem", softwareName ?? string.Empty),
                    header,
                    new XElement(ns + "content", documents.Select(f => new XElement(ns + "document",
                        new XElement(ns + "extension", new XAttribute(xsi + "type", "File"), new XAttribute("name", Path.GetFileName(f)))))));
                new XDocument(new XDeclaration("1.0", "utf-8", null), archive).Save(this.XmlPath);
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                return false;
            }
        }

        /// <summary>
        /// Packs document.xml and the files it lists into zipFileName, replacing an older zip.
        /// False when document.xml is missing or the zip cannot be written.
        /// </summary>
        public bool GenerateZipFile(string zipFileName)
        {
            try
            {
                if (!File.Exists(this.XmlPath))
                    return false;
                XDocument doc = XDocument.Load(this.XmlPath);
                string[] names = doc.Descendants(ns + "extension").Select(e => (string)e.Attribute("name")).ToArray();
                if (File.Exists(zipFileName))
                    File.Delete(zipFileName);
                using (ZipArchive zip = ZipFile.Open(zipFileName, ZipArchiveMode.Create))
                {
                    zip.CreateEntryFromFile(this.XmlPath, XmlFileName);
                    foreach (string name in names)
                        zip.CreateEntryFromFile(Path.Combine(this.dmsBaseDir, name), name);
                }
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                return false;
            }
        }
    }
}

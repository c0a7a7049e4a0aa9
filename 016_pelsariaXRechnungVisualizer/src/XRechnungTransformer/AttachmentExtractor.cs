using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace pelsaria.XRechnungTransformer
{
    public static class AttachmentExtractor
    {
        /// <summary>
        /// Writes every embedded document (cac:AdditionalDocumentReference/cac:Attachment/
        /// cbc:EmbeddedDocumentBinaryObject) under its file name into dirpath and calls back with
        /// the written path and the document's description. A file that can't be read as XML has none.
        /// </summary>
        public static void Extract(string srcFile, string dirpath, Action<string, string> callback)
        {
            XDocument doc;
            try
            {
                doc = XDocument.Load(srcFile);
            }
            catch (XmlException)
            {
                return;
            }
            foreach (XElement reference in doc.Root.Elements(Ubl.Cac + "AdditionalDocumentReference"))
            {
                XElement binary = reference.Element(Ubl.Cac + "Attachment")?.Element(Ubl.Cbc + "EmbeddedDocumentBinaryObject");
                if (binary == null)
                {
                    continue;
                }
                string filepath = Path.Combine(dirpath, Path.GetFileName((string)binary.Attribute("filename")));
                File.WriteAllBytes(filepath, Convert.FromBase64String(binary.Value));
                callback(filepath, (string)reference.Element(Ubl.Cbc + "DocumentDescription"));
            }
        }
    }
}

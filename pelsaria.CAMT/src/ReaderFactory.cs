/*
 * Loads XML from a file or a string and hands the XmlDocument to Create, which only checks the
 * root's name.
 */
using System.Xml;

namespace pelsaria.CAMT
{
    public static class ReaderFactory
    {
        /// <summary>
        /// Loads an XML file; false when it holds no ISO 20022 Document. Malformed XML throws.
        /// </summary>
        public static bool LoadFile(string filename, out IReader reader)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            return Create(doc, out reader);
        }

        public static bool LoadXml(string xml, out IReader reader)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return Create(doc, out reader);
        }

        private static bool Create(XmlDocument doc, out IReader reader)
        {
            reader = null;
            // Only the local name is compared, so a Document root of any namespace still gets a
            // reader, whose IsCAMT then says whether it is camt.
            if (doc.DocumentElement == null || doc.DocumentElement.LocalName != "Document")
                return false;
            reader = new CamtReader(doc);
            return true;
        }
    }
}

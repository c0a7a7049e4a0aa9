/*
 * Holds state for an MWSt export: a string-to-string info map, the export file name, an
 * XmlNamespaceManager built over its own NameTable, and three eCH namespace name strings.
 */
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

namespace netwr.MWStAbrechnung
{
    class MWStInfo
    {
        public Dictionary<string, string> infoMap = new Dictionary<string, string>();
        public string fileNameExport;

        public NameTable NSNames = new NameTable();
        public XmlNamespaceManager Namespaces;

        // eCH namespaces
        public readonly string CHNS0217 = "eCH-0217";
        public readonly string CHNS0097 = "eCH-0097";
        public readonly string CHNS0058 = "eCH-0058";

        public MWStInfo()
        {
            Namespaces = new XmlNamespaceManager(NSNames);
        }
    }
}

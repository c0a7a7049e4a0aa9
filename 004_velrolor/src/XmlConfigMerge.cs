using System.Xml;

namespace velrolor
{
    /// <summary>
    /// Brings the settings of a new .config into an existing one without touching the values the
    /// existing one already holds.
    /// </summary>
    public static class XmlConfigMerge
    {
        /// <summary>
        /// Elements and attributes of quelle that ziel lacks are added to ziel; an element is the
        /// same one when name and key (or name) attribute agree. Without ziel, quelle is copied.
        /// False when a file cannot be read or written.
        /// </summary>
        public static bool MergeConfig(string ziel, string quelle)
        {
            try
            {
                if (!System.IO.File.Exists(ziel))
                {
                    System.IO.File.Copy(quelle, ziel);
                    return true;
                }

                XmlDocument docZiel = new XmlDocument();
                docZiel.PreserveWhitespace = true;
                docZiel.Load(ziel);
                XmlDocument docQuelle = new XmlDocument();
                docQuelle.Load(quelle);

                Merge(docZiel.DocumentElement, docQuelle.DocumentElement);
                docZiel.Save(ziel);
                return true;
            }
            catch
            {
            }
            return false;
        }

        private static void Merge(XmlElement ziel, XmlElement quelle)
        {
            foreach (XmlAttribute attr in quelle.Attributes)
            {
                if (!ziel.HasAttribute(attr.Name))
                    ziel.SetAttribute(attr.Name, attr.Value);
            }

            foreach (XmlNode node in quelle.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null)
                    continue;

                XmlElement match = Find(ziel, child);
                if (match == null)
                    ziel.AppendChild(ziel.OwnerDocument.ImportNode(child, true));
                else
                    Merge(match, child);
            }
        }

        private static XmlElement Find(XmlElement parent, XmlElement element)
        {
            string attr = element.HasAttribute("key") ? "key" : element.HasAttribute("name") ? "name" : null;
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e != null && e.Name == element.Name && (attr == null || e.GetAttribute(attr) == element.GetAttribute(attr)))
                    return e;
            }
            return null;
        }
    }
}

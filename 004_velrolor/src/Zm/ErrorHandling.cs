using System.Collections;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace velrolor.Zm
{
    /// <summary>
    /// Reads values out of the error XML that comes back for a recapitulative statement (ZM).
    /// </summary>
    public static class ErrorHandling
    {
        /// <summary>
        /// Takes the XML text itself or the path of the file holding it. Namespaces are dropped, so
        /// paths name the elements plainly.
        /// </summary>
        public static XDocument CreateXmlDoc(string xml)
        {
            XDocument doc = xml.TrimStart().StartsWith("<") ? XDocument.Parse(xml) : XDocument.Load(xml);
            foreach (XElement e in doc.Descendants())
            {
                e.Name = e.Name.LocalName;
                e.Attributes().Where(a => a.IsNamespaceDeclaration || a.Name.Namespace != XNamespace.None).Remove();
            }
            return doc;
        }

        /// <summary>
        /// The value the XPath names (the first node when it selects several); null when it selects
        /// nothing.
        /// </summary>
        public static string Extract(object doc, string xpath)
        {
            object result = ((XDocument)doc).XPathEvaluate(xpath);
            IEnumerable nodes = result as IEnumerable;
            if (result is string || nodes == null)
                return System.Convert.ToString(result, System.Globalization.CultureInfo.InvariantCulture);

            foreach (XObject node in nodes)
            {
                if (node is XElement)
                    return ((XElement)node).Value;
                if (node is XAttribute)
                    return ((XAttribute)node).Value;
                if (node is XText)
                    return ((XText)node).Value;
            }
            return null;
        }
    }
}

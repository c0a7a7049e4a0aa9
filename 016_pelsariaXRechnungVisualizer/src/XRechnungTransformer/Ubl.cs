using System.Xml.Linq;

namespace pelsaria.XRechnungTransformer
{
    /// <summary>
    /// The UBL 2.1 namespaces of an XRechnung.
    /// </summary>
    internal static class Ubl
    {
        public static readonly XNamespace Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        public static readonly XNamespace Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";
    }
}

using System;
using System.Xml;

namespace pelsaria.XRechnungTransformer
{
    public static class SourceSelector
    {
        /// <summary>
        /// Tells a credit note by its root element; anything else, even a file that can't be read,
        /// goes to the invoice transform, which reports what is wrong with it.
        /// </summary>
        public static ContentType GetXRechnungType(string filename)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(filename))
                {
                    reader.MoveToContent();
                    return reader.LocalName == "CreditNote" ? ContentType.CreditNote : ContentType.Invoice;
                }
            }
            catch (Exception)
            {
                return ContentType.Invoice;
            }
        }
    }
}

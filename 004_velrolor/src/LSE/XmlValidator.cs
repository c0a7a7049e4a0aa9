using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace velrolor
{
    /// <summary>
    /// Checks an XML file against a schema given as text.
    /// </summary>
    public class XmlValidator
    {
        public List<string> Errors { get; } = new List<string>();

        /// <summary>
        /// True when the last check found no error; warnings do not count.
        /// </summary>
        public bool ValidationOK { get; private set; } = true;

        /// <summary>
        /// Validates xmlPath against the schema read from xsd for targetNamespace. Every message
        /// goes to Errors with its line and position; clearErrors empties the list first,
        /// reportWarnings adds the schema's warnings too.
        /// </summary>
        public void ValidateXSD(bool clearErrors, string xmlPath, string targetNamespace, bool reportWarnings, TextReader xsd)
        {
            if (clearErrors)
                Errors.Clear();
            ValidationOK = true;

            var schemas = new XmlSchemaSet();
            using (var xsdReader = XmlReader.Create(xsd))
                schemas.Add(targetNamespace, xsdReader);

            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema, Schemas = schemas };
            if (reportWarnings)
                settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            settings.ValidationEventHandler += (sender, e) =>
            {
                if (e.Severity == XmlSeverityType.Error)
                    ValidationOK = false;
                Errors.Add(string.Format("{0} ({1}, {2})", e.Message, e.Exception.LineNumber, e.Exception.LinePosition));
            };

            using (var reader = XmlReader.Create(xmlPath, settings))
            {
                while (reader.Read())
                {
                }
            }
        }
    }
}

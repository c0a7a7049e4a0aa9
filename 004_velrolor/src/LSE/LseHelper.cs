/*
 * Serializes a saldenliste object to an XML file with the statistik.at namespace bound to the
 * prefix "p", then optionally checks the written file against XSD text held in memory. Results
 * follow one convention: an empty string means success, otherwise the text holds validation errors
 * joined by newlines or an exception message. The file must be fully written and closed before
 * validation opens it, which the nested using blocks guarantee.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using velrolor.LSE.v202203;

namespace velrolor.LSE
{

    #region LseHelper

    public static class LseHelper
    {
        #region private

        /// <summary>
        /// An empty or null schema path skips validation and counts as success; otherwise the
        /// schema is read from that file.
        /// </summary>
        private static string Validate(string xmlDestPath, string xsdSrcPath)
        {
            if (string.IsNullOrEmpty(xsdSrcPath))
                return string.Empty;

            var sr = new StreamReader(xsdSrcPath);
            return Validate(xmlDestPath, sr);
        }

        private static string Validate(string xmlDestPath, TextReader xsdReader)
        {
            var v = new XmlValidator();
            v.ValidateXSD(true, xmlDestPath, "https://www.statistik.at", true, xsdReader);

            // A failed validation joins all collected errors into one newline-separated string.
            if (!v.ValidationOK)
                return string.Join(Environment.NewLine, v.Errors);

            return string.Empty;
        }

        #endregion private

        public static string Write2022_03(velrolor.LSE.v202203.saldenliste sl, string xmlDestPath, string xsdContent)
        {
            try
            {
                var xmlSettings = new XmlWriterSettings()
                {
                    Indent = true,
                    Encoding = System.Text.Encoding.UTF8
                };

                // The destination file is created, or overwritten if it exists.
                using (var fs = new StreamWriter(xmlDestPath))
                {
                    using (var xmlWriter = XmlWriter.Create(fs, xmlSettings))
                    {
                        var ns = new XmlSerializerNamespaces();
                        ns.Add("p", "https://www.statistik.at");
                        ns.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                        var xs = new XmlSerializer(typeof(velrolor.LSE.v202203.saldenliste));
                        xs.Serialize(xmlWriter, sl, ns);
                    }
                }

                var valResult = string.Empty;
                // Without schema text no validation runs, so an empty result then only means the
                // file was written.
                if (!string.IsNullOrEmpty(xsdContent))
                {
                    using (var sr = new StringReader(xsdContent))
                    {
                        valResult = Validate(xmlDestPath, sr);
                    }
                }

                return valResult;
            }
            catch (Exception ex)
            {
                if (EnvSettings.TraceLse.Level >= TraceLevel.Error)
                    Trace.WriteLine(ex);

                return ex.Message;
            }
        }
    }

    #endregion LseHelper
}

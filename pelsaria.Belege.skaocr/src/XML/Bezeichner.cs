using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;

namespace pelsaria.Belege.skaocr.XML
{
    /// <summary>
    /// The words that stand before each field on a receipt and the spellings evened out before
    /// texts are compared, from ocrska.xml (shipped) and ocruser.xml (the user's additions):
    /// &lt;bezeichner&gt;&lt;feld name="..."&gt;&lt;wort&gt;...&lt;/wort&gt;&lt;/feld&gt;
    /// &lt;ersetzen alt="..." neu="..."/&gt;&lt;/bezeichner&gt;.
    /// </summary>
    public class Bezeichner : ITextReplace
    {
        private readonly Dictionary<string, List<string>> woerter = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        private readonly List<KeyValuePair<string, string>> ersetzungen = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// A missing file adds nothing; a broken one is traced and adds what was read before the
        /// error.
        /// </summary>
        public void Load(string file)
        {
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlElement feld in doc.DocumentElement.SelectNodes("feld"))
                {
                    string name = feld.GetAttribute("name");
                    if (!woerter.TryGetValue(name, out List<string> liste))
                    {
                        liste = new List<string>();
                        woerter.Add(name, liste);
                    }
                    foreach (XmlElement wort in feld.SelectNodes("wort"))
                    {
                        liste.Add(wort.InnerText.Trim());
                    }
                }
                foreach (XmlElement e in doc.DocumentElement.SelectNodes("ersetzen"))
                {
                    ersetzungen.Add(new KeyValuePair<string, string>(e.GetAttribute("alt"), e.GetAttribute("neu")));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Bezeichner::Load {0}: {1}", file, ex.Message));
            }
        }

        /// <summary>
        /// The words of a field, longest first, so that "Rechnung Nr" wins over "Rechnung".
        /// </summary>
        public List<string> Get(string feld)
        {
            if (!woerter.TryGetValue(feld, out List<string> liste))
            {
                return new List<string>();
            }
            return liste.OrderByDescending(w => w.Length).ToList();
        }

        public string Replace(string text)
        {
            if (text == null)
            {
                return null;
            }
            foreach (KeyValuePair<string, string> e in ersetzungen)
            {
                if (e.Key.Length > 0)
                {
                    text = text.Replace(e.Key, e.Value);
                }
            }
            return text;
        }
    }
}

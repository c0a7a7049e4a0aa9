/*
 * Supplies a keyword-to-account map for the OCR receipt module from an XML file and traces the
 * module's dialog events. The constructor stores the file path and creates the skaproc trace
 * switch, which every method checks before writing. Load reads the wort and sako attributes of
 * each child element under the document root into a dictionary. Any exception is traced at error
 * level and returns whatever was read up to that point. The On* hooks change nothing here; they
 * only trace at info level.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;

using pelsaria.Belege.skaocr;
using pelsaria.Belege.skaocr.XML;

namespace netwr.SkaOcrBelege
{
    public class SakozuordStorage : ISakoZuordungStorage
    {
        private string File
        {
            get { return m_File; }
            set { m_File = value; }
        }
        /// <summary>
        /// Element and attribute names. Load uses only the wort and sako attributes and reads them
        /// from every child, whatever the child element is called.
        /// </summary>
        static string sRoot = "root";
        static string sE = "e";
        static string sWort = "wort";
        static string sSako = "sako";
        string m_File;
        TraceSwitch switchSkaproc = null;

        public SakozuordStorage(string file)
        {
            m_File = file;
            string switchName = "skaproc";
            // The switch level comes from trace configuration; Info or higher traces each step,
            // and Error traces only failures.
            switchSkaproc = new TraceSwitch(switchName, switchName);
        }

        public virtual Dictionary<string, string> Load()
        {
            XmlAttribute attrWort = null, attrSako = null;
            Dictionary<string, string> map = new Dictionary<string, string>();
            try
            {
                {
                    XmlDocument doc = new XmlDocument();
                    if (switchSkaproc.Level >= TraceLevel.Info)
                    {
                        string file = this.m_File;
                        Trace.WriteLine(
                            string.Format("SakozuordStorage::LoadZuordnung: {0}",
                            file));
                    }
                    // A missing file is not an error: Load returns an empty map.
                    if (System.IO.File.Exists(m_File))
                    {
                        string _file = m_File;
                        doc.Load(_file);
                        // Iterates the children of the root element, whether or not an XML
                        // declaration precedes it.
                        foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                        {
                            attrWort = node.Attributes[sWort];
                            attrSako = node.Attributes[sSako];
                            // A duplicate wort value or a missing attribute throws here, so the
                            // catch returns only the entries added before that node. For example,
                            // a file containing a, b, a yields a map with just a and b.
                            map.Add(attrWort.Value, attrSako.Value);
                            if (switchSkaproc.Level >= TraceLevel.Info)
                            {
                                Trace.WriteLine(string.Format("Sachkontenzuordnung: '{0}'->'{1}'", attrWort.Value, attrSako.Value));
                            }

                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures are traced only at Error level and are not passed on to the caller.
                if (switchSkaproc.Level >= TraceLevel.Error)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }
            return map;
        }

        public virtual void OnExit()
        {
            if (switchSkaproc.Level >= TraceLevel.Info)
            {
                Trace.WriteLine("Sachkontenzuordnung::OnExit()");
            }
        }

        public virtual void OnOK()
        {
            if (switchSkaproc.Level >= TraceLevel.Info)
            {
                Trace.WriteLine("Sachkontenzuordnung::OnOK()");
            }
        }

        public virtual void OnCancel()
        {
            if (switchSkaproc.Level >= TraceLevel.Info)
            {
                Trace.WriteLine("Sachkontenzuordnung::OnCancel()");
            }
        }

        public virtual void OnAdd(string schlagwort, string text)
        {
            if (switchSkaproc.Level >= TraceLevel.Info)
            {
                Trace.WriteLine(
                    string.Format("Sachkontenzuordnung::OnAdd: '{0}'->'{1}'",
                    schlagwort, text));
            }
        }

        public virtual void OnDelete(string schlagwort)
        {
            if (switchSkaproc.Level >= TraceLevel.Info)
            {
                Trace.WriteLine(
                    string.Format("Sachkontenzuordnung::OnDelete: '{0}'",
                    schlagwort));
            }
        }
    }
}

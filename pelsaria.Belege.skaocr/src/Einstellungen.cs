/*
 * Holds per-user settings and reads and writes them as XML with XmlSerializer under the
 * application data folder. Load and Save catch every exception and only trace its message, so an
 * unreadable file yields defaults and a failed save is lost.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace pelsaria.Belege.skaocr
{
    /// <summary>
    /// The dialog's own settings, kept per user: where its window stands and the size skaproc
    /// renders the pages in.
    /// </summary>
    public class Einstellungen
    {
        /// <summary>
        /// Empty means no saved position; the dialog then opens centred.
        /// </summary>
        public Rectangle Fenster = Rectangle.Empty;
        /// <summary>
        /// OcrBreite and OcrHoehe are handed to Skaproc.Load as the size the pages are rendered in.
        /// </summary>
        public int OcrBreite = 1240;
        public int OcrHoehe = 1754;

        private static string Datei
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "pelsaria", "skaocr.xml"); }
        }

        /// <summary>
        /// Defaults when the file is missing or unreadable.
        /// </summary>
        public static Einstellungen Load()
        {
            try
            {
                // A missing file gives defaults without a trace message.
                if (File.Exists(Datei))
                {
                    using (FileStream fs = File.OpenRead(Datei))
                    {
                        return (Einstellungen)new XmlSerializer(typeof(Einstellungen)).Deserialize(fs);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Einstellungen::Load: {0}", ex.Message));
            }
            return new Einstellungen();
        }

        public void Save()
        {
            try
            {
                // The folder is created first, because File.Create fails when it is missing.
                Directory.CreateDirectory(Path.GetDirectoryName(Datei));
                // File.Create replaces any earlier file completely.
                using (FileStream fs = File.Create(Datei))
                {
                    new XmlSerializer(typeof(Einstellungen)).Serialize(fs, this);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Einstellungen::Save: {0}", ex.Message));
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;


namespace velrolor.AutoUpdate
{
    #region OnlineUpdate
    /// <summary>
    /// Update-Informationen
    /// </summary>
    public class OnlineUpdate
    {
        /// <summary>
        /// Versionsnummer des Updates
        /// </summary>
        public int Version { get; private set; }
        /// <summary>
        /// Name des Updates
        /// </summary>
        public string VersionName { get; private set; }
        /// <summary>
        /// Speicherort der Updatedatei
        /// </summary>
        public string Link { get; private set; }
        /// <summary>
        /// Veröffentlichungsdatum des Updates
        /// </summary>
        public DateTime ReleaseDate { get; private set; }
        /// <summary>
        /// Beschreibungstext des Updates
        /// </summary>
        public string Description { get; private set; }
        /// <summary>
        /// Handelt es sich um eine Hauptversion 
        /// </summary>
        public bool IsHauptversion { get; private set; }
        /// <summary>
        /// Downloadprotokoll des Updatelinks
        /// </summary>
        public Protocol TransferProtocol { get; private set; }
        /// <summary>
        /// Enthält den Pfad der temporären Datei bzw. NULL
        /// </summary>
        public string Destination
        {
            get
            {
                // The path is stored in the registry keyed by version number; an entry whose file
                // no longer exists reads as null.
                string ret = Reg.GetEFibuString(Reg.Key.DownloadedUpdate, Version.ToString(), Win32.MAX_PATH);

                if (string.IsNullOrEmpty(ret) || !File.Exists(ret))
                {
                    return null;
                }

                return ret;
            }
            // Writes straight to the registry, the copy constructor included.
            set
            {
                Reg.WriteEFibuString(Reg.Key.DownloadedUpdate, Version.ToString(), value);
            }
        }
        const string csNr = "nr";
        const string csName = "name";
        const string csLink = "link";
        const string csReleasedat = "releasedat";
        const string csInfo = "info";
        const string csIsHauptversion = "is_hauptversion";

        #region Konstruktoren
        /// <summary>
        /// Konstruktor anhand der XMLNode
        /// </summary>
        /// <param name="node">XML Daten aus dem Internet</param>
        public OnlineUpdate(XmlNode node)
        {
            // nr, name, link, releasedat and info are required: a missing one throws
            // NullReferenceException, a malformed number or date throws FormatException.
            Version = int.Parse(node.Attributes[csNr].Value);
            VersionName = node.Attributes[csName].Value;
            Link = node.Attributes[csLink].Value;
            TransferProtocol = ProtocolHelper.GetProtocol(Link);
            ReleaseDate = DateTime.Parse(node.Attributes[csReleasedat].Value);
            Description = node.Attributes[csInfo].Value;
            XmlAttribute xmlAttr = node.Attributes[csIsHauptversion];
            if (xmlAttr != null)
            {
                // Any nonzero integer marks a main version; without the attribute it is false.
                IsHauptversion = (int.Parse(xmlAttr.Value) != 0);
            }
            else
            {
                IsHauptversion = false;
            }
            // -1 means the size is not known yet; IsOnline stays false until a positive size is
            // set.
            FileSize = -1;
        }
        /// <summary>
        /// Konstruktor anhand eines Update-Objektes
        /// </summary>
        /// <param name="src">das Quellobjekt</param>
        public OnlineUpdate(OnlineUpdate src)
        {
            Version = src.Version;
            VersionName = src.VersionName;
            Link = src.Link;
            FileSize = src.FileSize;
            Description = src.Description;
            // Goes through the registry: reads the source's stored path, null if the file is gone,
            // and writes it back under the same version key.
            Destination = src.Destination;
            ReleaseDate = src.ReleaseDate;
            IsHauptversion = src.IsHauptversion;
            TransferProtocol = src.TransferProtocol;
        }
        #endregion
        private Int64 m_lFileSize;
        /// <summary>
        /// Ermittelte Dateigrösse des Updatelinks
        /// </summary>
        public Int64 FileSize
        {
            get { return m_lFileSize; }
            set { m_lFileSize = value; }
        }
        /// <summary>
        /// Ist das Update startklar
        /// </summary>
        public bool IsOnline { get { return FileSize > 0; } }

        public LVItem GetLVItem() { return new OnlineUpdate.LVItem(this); }
        /// <summary>
        /// Debug-Text
        /// </summary>
        /// <returns>Debug-Text</returns>
        public override string ToString()
        {
            return String.Format("Version={0}, Erscheinungsdatum={1:d}, Größe={2}, Text={3}, Protokoll={4}"
                , Version, ReleaseDate, FileSize, Description, TransferProtocol);
        }

        #region LVItem
        /// <summary>
        /// Tabellenzeile, welche die Informationen des Updates enthält
        /// </summary>
        public class LVItem : DataGridViewRow
        {
            public OnlineUpdate update;

            /// <summary>
            /// Konstruktor
            /// </summary>
            /// <param name="update">Updateinformationen, welche die Zeile enthalten soll</param>
            public LVItem(OnlineUpdate update)
            {
                this.update = update;
                // Cell order must match the grid columns: name, date, size, protocol, description.
                DataGridViewTextBoxCell dgvtc = new DataGridViewTextBoxCell();
                dgvtc.Value = update.VersionName;
                Cells.Add(dgvtc);
                dgvtc = new DataGridViewTextBoxCell();
                dgvtc.Value = update.ReleaseDate.ToShortDateString();
                Cells.Add(dgvtc);
                dgvtc = new DataGridViewTextBoxCell();
                // Integer division truncates, e.g. 5767168 bytes shows as 5MB, anything under 1
                // MiB as 0MB, and the unset size -1 also as 0MB.
                dgvtc.Value = (update.FileSize / 1024 / 1024).ToString() + "MB";
                Cells.Add(dgvtc);
                dgvtc = new DataGridViewTextBoxCell();
                dgvtc.Value = update.TransferProtocol;
                Cells.Add(dgvtc);
                dgvtc = new DataGridViewTextBoxCell();
                dgvtc.Value = update.Description;
                Cells.Add(dgvtc);
            }
        }
        #endregion
    }
    #endregion
}

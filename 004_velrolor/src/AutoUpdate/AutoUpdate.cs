using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;

namespace velrolor.AutoUpdate
{
    /// <summary>
    /// Liest die Liste der Updates, zeigt die neueren im <see cref="AutoUpdateDlg"/> an und
    /// liefert die heruntergeladene Installationsdatei.
    /// </summary>
    public class AutoUpdate
    {
        private const string sLinkFmt = @"http://www.pelsaria.example/efupdate/efupdate{0}.xml";

        const string csUpdate = "update";

        /// <summary>
        /// Steht ein Update einer neuen Hauptversion (Jahresversion) bereit? Gesetzt von der
        /// letzten Abfrage.
        /// </summary>
        public static bool IsJahresVersionVerfuegbar { get; private set; }

        /// <summary>
        /// Herunterladbare Updates, die neuer als die installierte Version sind, nach Versionsnummer.
        /// </summary>
        public Dictionary<int, OnlineUpdate> OnlineUpdates { get; private set; }

        /// <summary>
        /// aktuelle Programmversion
        /// </summary>
        public int Version { get; private set; }

        private string AutoUpdateFile { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="autoUpdateFile">Datei oder URL der Updateliste; leer für die Standardadresse</param>
        /// <param name="version">Version der aktuellen Software</param>
        public AutoUpdate(string autoUpdateFile, int version)
        {
            AutoUpdateFile = autoUpdateFile;
            Version = version;
            OnlineUpdates = new Dictionary<int, OnlineUpdate>();
        }

        /// <summary>
        /// Fragt die Updates ab und zeigt sie an, wenn es neue gibt.
        /// </summary>
        /// <returns>Pfad der zu installierenden Datei, sonst ein Leerstring</returns>
        public static string Show(IWin32Window parent, string autoUpdateFile, int version, bool showAlways)
        {
            AutoUpdate autoUpdate = new AutoUpdate(autoUpdateFile, version);
            autoUpdate.FetchOnlineUpdates();
            return autoUpdate.ShowDialog(parent, showAlways);
        }

        /// <summary>
        /// Liest die Updateliste (Datei oder URL) und ermittelt die Dateigrößen.
        /// </summary>
        public void FetchOnlineUpdates()
        {
            string updateFile = string.IsNullOrEmpty(AutoUpdateFile) ? String.Format(sLinkFmt, Version / 100) : AutoUpdateFile;

            if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                Trace.WriteLine(String.Format("FetchOnlineUpdates(): Updates aus {0}", updateFile));

            OnlineUpdates.Clear();
            try
            {
                string content;
                Uri uri;
                if (Uri.TryCreate(updateFile, UriKind.Absolute, out uri) && !uri.IsFile)
                {
                    using (WebClient wc = new WebClient())
                        content = wc.DownloadString(uri);
                }
                else
                {
                    content = File.ReadAllText(updateFile);
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(content);

                List<IDownloadHelper> downloadHelpers = ProtocolHelper.GetDownloadHelpers();
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (string.Compare(node.Name, csUpdate) != 0)
                        continue;

                    OnlineUpdate update = new OnlineUpdate(node);
                    if (update.Version <= Version)
                        continue;

                    IDownloadHelper downloadHelper = downloadHelpers.Find(s => s.TransferProtocol == update.TransferProtocol);
                    if (downloadHelper != null)
                    {
                        // Without a synchronization context, so the wait cannot block the UI thread's continuation.
                        update.FileSize = Task.Run(() => downloadHelper.GetFileSize(update.Link)).Result;
                    }

                    if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                        Trace.WriteLine(update.ToString());

                    if (update.IsOnline)
                        OnlineUpdates[update.Version] = update;
                }
            }
            catch (Exception ex)
            {
                if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Error)
                    Trace.WriteLine(ex);
            }

            IsJahresVersionVerfuegbar = OnlineUpdates.Values.Any(u => u.IsHauptversion && u.Version / 100 > Version / 100);
        }

        /// <summary>
        /// Zeigt den Dialog, wenn es ein Update gibt, das neuer ist als das zuletzt mit "nicht mehr
        /// anzeigen" bestätigte (Reg.Key.AutoUpdateState), oder immer bei showAlways.
        /// </summary>
        /// <returns>Pfad der zu installierenden Datei, sonst ein Leerstring</returns>
        public string ShowDialog(IWin32Window parent, bool showAlways)
        {
            if (OnlineUpdates.Count == 0)
                return string.Empty;

            int iGesehen = Math.Max(Version, Reg.GetEFibuInt(Reg.Key.AutoUpdateState, 0));
            if (!showAlways && !OnlineUpdates.Keys.Any(k => k > iGesehen))
                return string.Empty;

            using (AutoUpdateDlg dlg = new AutoUpdateDlg())
            {
                dlg.AutoUpdate = this;
                dlg.MainWindow = parent;
                dlg.DownloadHelpers = ProtocolHelper.GetDownloadHelpers();
                if (dlg.ShowDialog(parent) == DialogResult.OK)
                    return dlg.UpdateFile;
            }
            return string.Empty;
        }
    }
}

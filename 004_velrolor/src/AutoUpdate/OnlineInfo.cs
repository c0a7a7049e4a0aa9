using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;


namespace velrolor.AutoUpdate
{
    /// <summary>
    /// Werbung, Benachrichtigung z.B. zu aktuellen Aktionen.<br/>
    /// Die Anzeige ist von dem momentanen Datum abhängig.
    /// </summary>
    public class OnlineInfo
    {
        private List<Info> infos = new List<Info>();

        private const string sLink = "http://www.pelsaria.example/efupdate/";

        private const string sLinkFmt =
#if DEBUG
            @"http://www.pelsaria.example/efupdate/test/efinfo{0}.xml"
#else
            @"http://www.pelsaria.example/efupdate/efinfo{0}.xml"
#endif
            ;

        private const string sTestLink =
            "http://www.pelsaria.example/efupdate/test/efinfo{0}.xml";

        private string LocalOnlineInfoFile { get; set; }

        /// <summary>
        /// aktuelle Programmversion
        /// </summary>
        private int Version { get; set; }
        /// <summary>
        /// Seriennummer des aktuellen Vertriebskanals
        /// </summary>
        private int Serial { get; set; }
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="version">Version der aktuellen Software</param>
        /// <param name="serial">Seriennummer des aktuellen Vertriebskanals</param>
        private OnlineInfo(IWin32Window parent, string localOnlineInfoFile, int version, int serial, bool showAlways)
        {
            if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                Trace.WriteLine(String.Format("OnlineInfo() Constructor. AutoUpdateFile='{0}'", localOnlineInfoFile));

            this.LocalOnlineInfoFile = localOnlineInfoFile;
            this.Version = version;
            this.Serial = serial;
            this.Parent = parent;
            this.ShowAlways = showAlways;

            if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                Trace.WriteLine(String.Format("OnlineInfo() Constructor Ende"));
        }

        /// <summary>
        /// Factory ist primär zur Überprüfung der Gültigkeit von Infotexten gedacht.
        /// </summary>
        /// <param name="version">Version der aktuell laufenden Software</param>
        /// <param name="serial">Vertriebskanal-Seriennummer der aktuell laufenden Software</param>
        /// <returns></returns>
        private static bool bFirstCheck = true;
        public static void Show(IWin32Window parent, string autoUpdateFile, int version, int serial, bool showAlways)
        {
            TraceLevel ttl = TraceLevel.Off;

            try
            {
                ttl = EnvSettings.TraceAutoUpdate.Level;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }

            if (ttl >= TraceLevel.Info)
                Trace.WriteLine(String.Format("OnlineInfo.Show() (Factory) Anfang"));

            pelsaria.TlsHelper.TlsHelper.InitTlsSettings();

            if (!bFirstCheck && !showAlways)
            {
                if (ttl >= TraceLevel.Info)
                    Trace.WriteLine(String.Format("Wer braucht schon Updates. Es wird nicht weiter geprüft."));

                return;
            }

            bFirstCheck = false;
            OnlineInfo onlineInfo = new OnlineInfo(parent, autoUpdateFile, version, serial, showAlways);
            
            Task.Run(() => onlineInfo.FetchOnlineInfo()).Wait();

            onlineInfo.ShowDialog();
            if (ttl >= TraceLevel.Info)
                Trace.WriteLine(String.Format("OnlineInfo.Show() Ende"));
        }
        /// <summary>
        /// zeigt einen Dialog an.
        /// </summary>
        private void ShowDialog(Info info)
        {
            if (Reg.GetInt(Reg.Section.OnlineInfo, Reg.Key.DontShow, info.Id.ToString(), 0) > 0)
                return;

            OnlineInfoDlg dlg = new OnlineInfoDlg(info);

            dlg.ShowDialog(Parent);
        }

        /// <summary>
        /// Zeigt einen Dialog an, wenn es updates gibt
        /// </summary>
        private void ShowDialog()
        {
            if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                Trace.WriteLine(String.Format("ShowDialog(): Es gibt {0} Updates zur Version {1}", infos.Count, Version));

            if (infos.Count > 0)
            {
                foreach (Info info in infos)
                {
                    if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                        Trace.WriteLine(String.Format("OnlineInfoHelper/OnlineInfoDlg: ShowDialog(): {0}", info.ToString()));

                    ShowDialog(info);
                }
            }
            else
            {
                if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                    Trace.WriteLine(String.Format("ShowDialog(): Es liegen keine Infotexte zum anzeigen vor"));
            }
            if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                Trace.WriteLine(String.Format("ShowDialog(): Ende"));
        }

        /// <summary>
        /// Ermittelt die Updateinformationen von UpdateReference-Adresse des Vertriebskanals
        /// </summary>
        public async void FetchOnlineInfos()
        {
            try
            {
                if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                    Trace.WriteLine(String.Format("Anfragen der OnlineInfos. Wirklich online."));
                await FetchOnlineInfo();
                if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                    Trace.WriteLine(String.Format("Anfrage erfolgreich."));
            }
            catch (Exception ex)
            {
                if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                    Trace.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Abrufen von Infos im stillen Hinterstübchen ohne Dialog
        /// </summary>
        private async Task FetchOnlineInfo()
        {
            string onlineInfoFile;

            if (LocalOnlineInfoFile != null && LocalOnlineInfoFile.Length > 0)
            {
                onlineInfoFile = LocalOnlineInfoFile;
            }
            else
            {
                onlineInfoFile = String.Format(sLinkFmt, Version / 100);
            }

            if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                Trace.WriteLine(String.Format("FetchOnlineInfo(): Updates aus {0}", onlineInfoFile));

            try
            {
                string content = null;
                
                if(Uri.IsWellFormedUriString(onlineInfoFile, UriKind.Absolute))
                {
                    if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                        Trace.WriteLine("FetchOnlineInfo(): Anfrage per HTTP");
                    
					HttpClient httpClient = new HttpClient();
                    Uri requestUri = new Uri(onlineInfoFile);
                    HttpResponseMessage httpResponse = httpClient.GetAsync(requestUri).Result;

                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                            Trace.WriteLine("FetchOnlineInfo(): Response ist erfolgreich gewesen");
                        content = await httpResponse.Content.ReadAsStringAsync();
                    }
                }
                else
                {
                    if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                        Trace.WriteLine("FetchOnlineInfo(): Infos aus der Datei");

                    content = File.ReadAllText(onlineInfoFile);
                }

                if (!string.IsNullOrEmpty(content))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.LoadXml(content);

                    XmlNode channels = doc.SelectSingleNode("root");

                    if (string.Compare(channels.Name, "root") == 0)
                    {
                        foreach (XmlNode channel in channels.ChildNodes)
                            if (string.Compare(channel.Name, "info") == 0)
                            {
                                Info info = new Info();

                                foreach (XmlAttribute node in channel.Attributes)
                                    if (string.Compare(node.Name, "titel") == 0)
                                        info.Titel = node.Value;
                                    else if (string.Compare(node.Name, "von") == 0)
                                        info.Von = Int32.Parse(node.Value);
                                    else if (string.Compare(node.Name, "bis") == 0)
                                        info.Bis = Int32.Parse(node.Value);
                                    else if (string.Compare(node.Name, "text") == 0)
                                        info.Text = node.Value;
                                    else if (string.Compare(node.Name, "linktext") == 0)
                                        info.Linktext = node.Value;
                                    else if (string.Compare(node.Name, "link") == 0)
                                        info.Link = node.Value;
                                    else if (string.Compare(node.Name, "id") == 0)
                                        info.Id = Int32.Parse(node.Value);
                                    else if (string.Compare(node.Name, "datum") == 0)
                                        info.Datum = DateTime.Parse(node.Value);

                                if ((info.Von <= Version) && (info.Bis >= Version))
                                {
                                    DateTime now = DateTime.Now;

                                    /*
                                     * Mir ist so als würde hier in der Variable t das 
                                     * Seriennummern-Ende stehen.
                                     * Es siehe am besten so aus:
                                     *      0 => Montag
                                     *      1 => Dienstag
                                     *      2 => Mittwoch
                                     *      3 => Donnerstag
                                     *      4 => Freitag
                                     * und die Prüfung könnte folgendersmaßen
                                     *      (int)DateTime.Now.DayOfWeek - 1 == Serial%5
                                     * lauten.
                                     * 
                                     */

                                    for (int t = Serial % 5; ((int)now.DayOfWeek - 1) != t; now = now.AddDays(-1))
                                        ;

                                    if (ShowAlways || now >= info.Datum)
                                        infos.Add(info);

                                }
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                if (EnvSettings.TraceAutoUpdate.Level >= TraceLevel.Info)
                    Trace.WriteLine(ex);
            }
        }
        private IWin32Window Parent { get; set; }
        private bool ShowAlways { get; set; }
    }
}

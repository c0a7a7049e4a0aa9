/*
 * Program-wide static state lives on @global: the bIsREWE flag and its font, a color table indexed
 * by COLOR_ID, the settings object, the definitions and a background-color registry. SetColor
 * changes one table entry and then has background_color_management repaint every registered
 * control, so controls added through Add follow later color changes until they are disposed.
 * CLSGrundeinstellungen keeps the user settings and writes them as attributes of one XML element,
 * with booleans as "-1" or "0". SaveXmlReflectedObject and LoadXmlReflectedObject do the same
 * generically for public bool, int, long and string fields. SetVisibility hides all zendador
 * windows and controls when visibility is switched off.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Xml;
using System.Reflection;
using zendador;

namespace zendador
{
    /// <summary>
    /// The @ prefix makes global an ordinary identifier here, and every member shown is static.
    /// </summary>
    class @global
    {
        /// <summary>
        /// Kennzeichen für Mandantensoftware
        /// </summary>
        public static bool bIsREWE = false;

        /// <summary>
        /// Kennzeichen für beendete Anwendung
        /// </summary>
        public static bool bNoSave = false;
        /// <summary>
        /// Read only when bIsREWE is true; it must be non-null by then, because RealFont uses its
        /// FontFamily.
        /// </summary>
        public static Font reweGlobalFont = null;
        public static Font RealFont(Font vorschlag)
        {
            if (bIsREWE)
            {
                // Keeps the requested size but takes the family from reweGlobalFont, building a
                // new Font on each call; without bIsREWE the argument comes back unchanged.
                return new System.Drawing.Font(@global.reweGlobalFont.FontFamily, vorschlag.Size);
            }
            else
            {
                return vorschlag;
            }
        }

        /// <summary>
        /// Verwaltung der Programmweiten Farben
        /// </summary>
        private static Color[] colors = new Color[]
        {
            Control.DefaultBackColor,
            Color.WhiteSmoke,
            Control.DefaultBackColor,
            Control.DefaultForeColor,
            Color.DarkGray,
            Color.FromArgb(151, 180, 210),
            Color.FromArgb(129, 208, 241),
            Color.White,
            Color.Black,
            Color.FromArgb(50, Color.DarkBlue),
            Color.FromArgb(105, 161, 191),
            Color.FromArgb(60, 100, 148),
            Color.FromArgb(150, 61, 59),
            Color.FromArgb(121, 146, 68),
            Color.FromArgb(99, 77, 126),
            Color.FromArgb(57, 134, 155),
            Color.FromArgb(194, 117, 53),
            Color.FromArgb(73, 120, 177),
            Color.FromArgb(179, 74, 71),
            Color.FromArgb(145, 175, 83),
            Color.FromArgb(119, 93, 151),
            Color.FromArgb(70, 161, 185),
            Color.FromArgb(231, 140, 65),
            Color.FromArgb(126, 155, 200),
            Color.FromArgb(202, 126, 125),
            Color.FromArgb(174, 198, 131),
            Color.FromArgb(155, 137, 179),
            Color.FromArgb(124, 187, 207),
            Color.FromArgb(248, 170, 121),
            Color.FromArgb(182, 195, 220),
            Color.FromArgb(221, 182, 181),
            Control.DefaultForeColor,
            Control.DefaultBackColor
        };

        /// <summary>
        /// The id is cast straight to an array index, so it must lie in 0 to 32, the 33 table
        /// entries; any other value throws IndexOutOfRangeException.
        /// </summary>
        public static Color GetColor(COLOR_ID id)
        {
            return @global.colors[(int)id];
        }

        public static void SetColor(COLOR_ID id, Color col)
        {
            // The table is updated first so that UpdateColors reads the new value when it repaints
            // all registered controls.
            @global.colors[(int)id] = col;
            @global.backcolor_mgr.UpdateColors();
        }

        /// <summary>
        /// Verwaltung ZENDADOR-Farben
        /// </summary>
        public static background_color_management backcolor_mgr = new background_color_management();

        /// <summary>
        /// Verwaltung der Raumausstatungsdefinitionen
        /// </summary>
        public static zendador.def.Definitions definitions = new def.Definitions();

        /// <summary>
        /// Verwaltung der Grundeinstellungen
        /// </summary>
        public static CLSGrundeinstellungen grundeinstellungen = new CLSGrundeinstellungen();

        /// <summary>
        /// Zeigt ein Botschaftsfenster mit Warnsymbol an
        /// </summary>
        /// <param name="message"></param>
        public static void ShowZendaDorErrMsg(string message)
        {
            // The caption is filled into this buffer by GET_ZENDADOR_NAME; the three message helpers
            // share this pattern.
            StringBuilder s = new StringBuilder(256);
            ZENDADOR_MSG.Send(ZENDADOR_MSGS.GET_ZENDADOR_NAME, s);
            System.Windows.Forms.MessageBox.Show(message, s.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowZendaDorInfoMsg(string message)
        {
            StringBuilder s = new StringBuilder(256);
            ZENDADOR_MSG.Send(ZENDADOR_MSGS.GET_ZENDADOR_NAME, s);
            // Same caption lookup as the warning helper, shown with an information icon.
            System.Windows.Forms.MessageBox.Show(message, s.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static bool ShowZendaDorQuestionMsg(string message)
        {
            StringBuilder s = new StringBuilder(256);
            ZENDADOR_MSG.Send(ZENDADOR_MSGS.GET_ZENDADOR_NAME, s);
            // Returns true only when the user picks Yes.
            return (System.Windows.Forms.MessageBox.Show(message, s.ToString(),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
        }

        /// <summary>
        /// Sicherbarkeit der Sichtbarkeit
        /// </summary>
        private static bool bVisibility = false;

        /// <summary>
        /// Einstellung Sichtbarkeit
        /// </summary>
        /// <param name="bVisible"></param>
        public static void SetVisibility(bool bVisible)
        {
            // Switching on only records the flag and restarts timerVisibility on the main dialog;
            // no window is shown here. Switching off acts only if visibility was on, and then
            // hides at once every window, every control and each control's splitter, so repeated
            // off-calls do nothing.
            if (bVisible)
            {
                @global.bVisibility = bVisible;
                if (ZendaDorDlg.dlg != null)
                {
                    // Calling Stop before Start resets the interval, so calls in quick succession
                    // push the tick back instead of firing early.
                    ZendaDorDlg.dlg.timerVisibility.Stop();
                    ZendaDorDlg.dlg.timerVisibility.Start();
                }
            }
            else if (@global.bVisibility)
            {
                @global.bVisibility = bVisible;
                foreach (zendador_wnd w in zendador_wnd.windows)
                {
                    w.Visible = @global.bVisibility;
                }
                foreach (zendador_ctrl c in zendador_ctrl.controls)
                {
                    c.Visible = @global.bVisibility;
                    // pSplit may be null, and only controls that have a splitter get it hidden.
                    if (c.pSplit != null)
                    {
                        c.pSplit.Visible = @global.bVisibility;
                    }
                }
            }
        }

        /// <summary>
        /// Sichtbarkeit
        /// </summary>
        /// <returns></returns>
        public static bool GetVisibility()
        {
            // Returns the flag, which SetVisibility sets to true before any window is shown.
            return @global.bVisibility;
        }

        /// <summary>
        /// Objekt in XML speichern
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="node"></param>
        public static void SaveXmlReflectedObject(XmlDocument doc, XmlElement node, object save)
        {
            // Creates one child element named after the object's runtime type, with one attribute
            // per public field returned by GetFields.
            XmlElement el = doc.CreateElement(save.GetType().Name);
            foreach (FieldInfo fi in save.GetType().GetFields())
            {
                Type t = fi.FieldType;
                // Booleans are written as "-1" or "0", the same form LoadXmlReflectedObject and
                // CLSGrundeinstellungen read back. Any other field type throws before AppendChild
                // runs, so no partial element is attached.
                if (t == typeof(bool)) el.SetAttribute(fi.Name, (bool)fi.GetValue(save) ? "-1" : "0");
                else if (t == typeof(int)) el.SetAttribute(fi.Name, ((int)fi.GetValue(save)).ToString());
                else if (t == typeof(long)) el.SetAttribute(fi.Name, ((long)fi.GetValue(save)).ToString());
                else if (t == typeof(string)) el.SetAttribute(fi.Name, (string)fi.GetValue(save));
                else throw new Exception("Unzulässiger XML-Reflektionstyp: " + t.Name);
            }
            node.AppendChild(el);
        }

        /// <summary>
        /// Objekt aus XML laden
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="node"></param>
        public static void LoadXmlReflectedObject(XmlDocument doc, XmlNode node, object load)
        {
            // Each attribute is compared against every public field name with string.CompareTo.
            // Attributes with no matching field are ignored, and fields with no attribute keep
            // their value.
            FieldInfo[] fis = load.GetType().GetFields();
            foreach (XmlAttribute a in node.Attributes)
            {
                foreach (FieldInfo fi in fis)
                {
                    if (a.Name.CompareTo(fi.Name) == 0)
                    {
                        Type t = fi.FieldType;
                        // Booleans accept any integer, nonzero meaning true, so "-1" and "1" both
                        // load as true. A non-numeric value makes Parse throw, and fields set
                        // before that keep their new values.
                        if (t == typeof(bool)) fi.SetValue(load, int.Parse(a.Value) != 0);
                        else if (t == typeof(int)) fi.SetValue(load, int.Parse(a.Value));
                        else if (t == typeof(long)) fi.SetValue(load, long.Parse(a.Value));
                        else if (t == typeof(string)) fi.SetValue(load, a.Value);
                        else throw new Exception("Unzulässiger XML-Reflektionstyp: " + t.Name);
                    }
                }
            }
        }
    }

    class CLSGrundeinstellungen
    {
        /// <summary>
        /// Startseite des HTML-Betrachters
        /// </summary>
        public string sStartseite = "www.startseite.example";

        /// <summary>
        /// Exportformat
        /// </summary>
        public string sPrintPaperSize = "A4";

        /// <summary>
        /// Fensterpositionen
        /// </summary>
        public Dictionary<string, Point> dlg_locations = new Dictionary<string, Point>();

        /// <summary>
        /// Fenstergrößen
        /// </summary>
        public Dictionary<string, Size> dlg_sizes = new Dictionary<string, Size>();

        /// <summary>
        /// Mandantenaktualisierung
        /// </summary>
        public bool bMandReload = false;

        /// <summary>
        /// Performance-Modus
        /// </summary>
        public bool bPerformanceMode = false;

        /// <summary>
        /// Interner Mandant
        /// </summary>
        public int iCurMand = 0;

        /// <summary>
        /// Elemente-Dialog standardmäßig anzeigen
        /// </summary>
        public bool bShowElementeDlg = false;

        /// <summary>
        /// Register-Breite;
        /// </summary>
        int iTabWidth = 150;

        /// <summary>
        /// Fensterposition setzen
        /// </summary>
        /// <param name="key"></param>
        /// <param name="location"></param>
        public void SetDlgLocation(string key, Point location)
        {
            // The indexer assignment adds a new key or overwrites an existing one, so the last
            // call per key wins.
            dlg_locations[key] = location;
        }

        /// <summary>
        /// Fenstergröße ändern
        /// </summary>
        /// <param name="key"></param>
        /// <param name="size"></param>
        public void SetDlgSize(string key, Size size)
        {
            dlg_sizes[key] = size;
        }

        /// <summary>
        /// Fensterposition ermitteln
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Point GetDlgLocation(string key, Point def)
        {
            // An unknown key returns def without storing it.
            if (dlg_locations.ContainsKey(key))
            {
                return dlg_locations[key];
            }
            return def;
        }

        /// <summary>
        /// Fenstergröße ermitteln
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public Size GetDlgSize(string key, Size def)
        {
            if (dlg_sizes.ContainsKey(key))
            {
                return dlg_sizes[key];
            }
            return def;
        }

        /// <summary>
        /// Registerbreite
        /// </summary>
        /// <returns></returns>
        public int GetTabWidth()
        {
            return iTabWidth;
        }

        /// <summary>
        /// Registerbreite setzen
        /// </summary>
        /// <param name="iTabWidth"></param>
        public void SetTabWidth(int iTabWidth)
        {
            // Stores the width first, then pushes it to tabs_ctrl only if the main dialog and its
            // tab control exist; before that the value is just kept.
            this.iTabWidth = iTabWidth;
            if ((ZendaDorDlg.dlg != null) && (ZendaDorDlg.dlg.tabs_ctrl != null))
            {
                ZendaDorDlg.dlg.tabs_ctrl.SetTabWidth(iTabWidth);
            }
        }

        /// <summary>
        /// Daten im XML-Dokument speichern
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="node"></param>
        public void SaveXml(XmlDocument doc, XmlElement el)
        {
            // Writes onto the element passed in rather than creating one, with booleans as
            // "-1"/"0" and numbers as decimal text.
            el.SetAttribute("startseite", this.sStartseite);
            el.SetAttribute("performance_mode", this.bPerformanceMode ? "-1" : "0");
            el.SetAttribute("show_elemente_dlg", this.bShowElementeDlg ? "-1" : "0");
            el.SetAttribute("mand_reload", this.bMandReload ? "-1" : "0");
            el.SetAttribute("cur_mand", this.iCurMand.ToString());
            el.SetAttribute("tab_width", this.GetTabWidth().ToString());
            foreach (KeyValuePair<string, Size> kvp in this.dlg_sizes)
            {
                XmlElement ds = doc.CreateElement("ds");
                // Each size entry is packed as key;width;height. For example, key "Main" with 800
                // by 600 becomes "Main;800;600", which LoadXml splits back apart.
                ds.SetAttribute("ds", kvp.Key + ";" + kvp.Value.Width.ToString() + ";" + kvp.Value.Height.ToString());
                el.AppendChild(ds);
            }
        }

        /// <summary>
        /// Daten aus dem XML-Dokument laden
        /// </summary>
        /// <param name="nd"></param>
        public void LoadXml(XmlNode nd)
        {
            // Attributes are matched by exact name and unknown names are ignored. For the flags
            // and cur_mand, int.Parse throws on text that is not a number.
            foreach (XmlAttribute at in nd.Attributes)
            {
                if (at.Name.CompareTo("startseite") == 0)
                {
                    this.sStartseite = at.Value;
                }
                else if (at.Name.CompareTo("performance_mode") == 0)
                {
                    this.bPerformanceMode = int.Parse(at.Value) != 0;
                }
                else if (at.Name.CompareTo("show_elemente_dlg") == 0)
                {
                    // The assignment inside the condition stores the flag and, when it is true,
                    // posts SHOW_ITEMS_DLG with 0.
                    if (this.bShowElementeDlg = int.Parse(at.Value) != 0)
                    {
                        ZENDADOR_MSG.Post(ZENDADOR_MSGS.SHOW_ITEMS_DLG, 0);
                    }
                }
                else if (at.Name.CompareTo("mand_reload") == 0)
                {
                    this.bMandReload = int.Parse(at.Value) != 0;
                }
                else if (at.Name.CompareTo("cur_mand") == 0)
                {
                    this.iCurMand = int.Parse(at.Value);
                }
                else if (at.Name.CompareTo("tab_width") == 0)
                {
                    // A tab_width that is not a number is skipped instead of throwing. A valid one
                    // goes through SetTabWidth on the global instance, so an existing tab control
                    // is resized too.
                    int iTabWidth = this.iTabWidth;
                    if (int.TryParse(at.Value, out iTabWidth))
                    {
                        @global.grundeinstellungen.SetTabWidth(iTabWidth);
                    }
                }
            }

            foreach (XmlNode n in nd)
            {
                if (n.Name.CompareTo("ds") == 0)
                {
                    // Only the first attribute of each ds child is read; its three ';'-separated
                    // parts become key, width and height, and fewer than three parts throw.
                    string[] value = n.Attributes[0].Value.Split(new char[] { ';' });
                    this.SetDlgSize(value[0], new Size(int.Parse(value[1]), int.Parse(value[2])));
                }
            }
        }
    }

    /// <summary>
    /// Verwaltung der Background-Color-Geschichte
    /// </summary>
    class background_color_management
    {
        /// <summary>
        /// colors and forms are parallel lists where colors[i] is the COLOR_ID for forms[i]; the
        /// mutex keeps each add or removal applied to both lists together.
        /// </summary>
        private System.Threading.Mutex mutex = new System.Threading.Mutex();
        private System.Collections.ArrayList colors = new System.Collections.ArrayList();
        private System.Collections.ArrayList forms = new System.Collections.ArrayList();

        public void Add(COLOR_ID id, Control form)
        {
            this.mutex.WaitOne();
            this.colors.Add(id);
            this.forms.Add(form);
            this.mutex.ReleaseMutex();
            // The color is applied after the lock is released, and Disposed is hooked so the entry
            // is removed when the control goes away.
            form.BackColor = @global.GetColor(id);
            form.Disposed += Del;
        }

        public void Del(Object o, EventArgs args)
        {
            // Removes the first entry equal to the control from both lists at the same index; the
            // mutex is released on the early return as well as after the loop.
            Control form = (Control)o;
            this.mutex.WaitOne();
            for (int i = 0; i < this.forms.Count; ++i)
            {
                if (this.forms[i].Equals(form))
                {
                    this.colors.RemoveAt(i);
                    this.forms.RemoveAt(i);
                    this.mutex.ReleaseMutex();
                    return;
                }

            }
            this.mutex.ReleaseMutex();
        }

        public void UpdateColors()
        {
            this.mutex.WaitOne();
            // Repaints each registered control from the current table entry for its id while
            // holding the mutex, so Add and Del on another thread wait until it finishes.
            for (int i = 0; i < this.forms.Count; ++i)
            {
                ((Control)this.forms[i]).BackColor = zendador.@global.GetColor((COLOR_ID)this.colors[i]);
            }
            this.mutex.ReleaseMutex();
        }
    }
}

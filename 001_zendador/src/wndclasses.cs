/*
 * Backs a dashboard window that shows several threshold traffic lights, and declares the native
 * entry points of a PDF DLL. Schwellwerte owns a list of Schwellwert user controls, each wrapping
 * an Ampel and bound to a FIBU_Schwellwert through fibu_id. On refresh, each control looks its
 * entry up in the static registry that FIBU_Schwellwert instances fill when they are constructed,
 * asks it to update through a ZENDADOR_MSG, and passes the stored value to its Ampel. Registry
 * entries must exist before LoadXmlData and refreshing run, or lookups return null and the lights
 * stay unnamed.
 */
using System;
using System.Xml;
using System.IO.Compression;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

using int16_t = System.Int16;

namespace zendador {
   // einige Hilfsklassen für die C/C++ wPDFControlDLL
   class wPDFControlDLL {
      /// <summary>
      /// Every import below loads this file with stdcall and ANSI string marshalling; ExactSpelling
      /// stops the runtime from also trying A/W-suffixed entry point names.
      /// </summary>
      private const String DLLNAME = "wPDFControl02.DLL";

      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_SetLicenseKey", ExactSpelling = true)]
      public static extern int SetLicenseKey(uint Number, [MarshalAs(UnmanagedType.LPStr)] String Name, [MarshalAs(UnmanagedType.LPStr)] String Code);
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_Initialize", ExactSpelling = true)]
      public static extern int InitializeEngine();
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_Finalize", ExactSpelling = true)]
      public static extern void FinalizeEngine(int env);
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_BeginDoc", ExactSpelling = true)]
      public static extern bool BeginDoc(int env, [MarshalAs(UnmanagedType.LPStr)] String fileName, bool UseStream);
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_EndDoc", ExactSpelling = true)]
      public static extern void EndDoc(int env);

      /// <summary>
      /// The C# name differs from the entry point; it binds to the Ex variant that takes a
      /// rotation.
      /// </summary>
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_StartPageEx", ExactSpelling = true)]
      public static extern void StartPage(int env, int Width, int Height, int Rotation);
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_EndPage", ExactSpelling = true)]
      public static extern void EndPage(int env);

      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_StartWatermarkEx", ExactSpelling = true)]
      public static extern void StartWatermark(int env, [MarshalAs(UnmanagedType.LPStr)] String Name, int Width, int Height);
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_EndWatermark", ExactSpelling = true)]
      public static extern void EndWatermark(int env);
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_DrawWatermark", ExactSpelling = true)]
      public static extern void DrawWatermark(int env, [MarshalAs(UnmanagedType.LPStr)] String Name, int Rotation);

      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_DC", ExactSpelling = true)]
      public static extern IntPtr GetDC(int env);

      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_DrawMetafileEx", ExactSpelling = true)]
      public static extern void DrawMetafile(int env, IntPtr meta, int x, int y, int w, int h, int xres, int yres);
      /// <summary>
      /// Takes a global memory handle plus its byte length instead of a metafile handle as
      /// DrawMetafile does.
      /// </summary>
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_DrawMetafileBuf", ExactSpelling = true)]
      public static extern void DrawMetafileBuf(int env, IntPtr meta_h_global, int buflen, int x, int y, int w, int h, int xres, int yres);
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_DrawBMP", ExactSpelling = true)]
      public static extern Int32 DrawBMP(int env, int x, int y, int w, int h, IntPtr BitmapHandle);
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_DrawJPEG", ExactSpelling = true)]
      public static extern Int32 DrawJPEG(int env, int x, int y, int w, int h, int jpeg_w, int jpeg_h, byte[] buffer, int buflen);
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_DrawBitmapFile", ExactSpelling = true)]
      public static extern Int32 DrawBitmapFile(int env, int x, int y, int w, int h, [MarshalAs(UnmanagedType.LPStr)] String FileName);
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_DrawBitmapClone", ExactSpelling = true)]
      public static extern Int32 DrawBitmapClone(int env, int x, int y, int w, int h, Int32 BitmapID);

      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_SetSProp", ExactSpelling = true)]
      public static extern void SetSProp(int env, int id, [MarshalAs(UnmanagedType.LPStr)] String Value);
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_SetIProp", ExactSpelling = true)]
      public static extern void SetIProp(int env, int id, int Value);
      /// <summary>
      /// The delegate is marshalled as a function pointer, so the caller must keep the CallBack
      /// instance referenced for as long as native code may invoke it, or the garbage collector can
      /// collect it.
      /// </summary>
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_SetCallback", ExactSpelling = true)]
      public static extern void SetCallback(int env, int id, CallBack PDFCallback);
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_ExecCommand", ExactSpelling = true)]
      public static extern int ExecCommand(int env, int id, int Value, [MarshalAs(UnmanagedType.LPStr)] String Text, int TextLen);
      /// <summary>
      /// Binds to the same WPDF_ExecCommand entry as ExecCommand but passes a raw pointer and
      /// length instead of a marshalled ANSI string.
      /// </summary>
      [DllImport(DLLNAME, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "WPDF_ExecCommand", ExactSpelling = true)]
      public static extern int ExecXCommand(int env, int id, int Value, IntPtr Buffer, int BufferLen);
   }

   /// <summary>
   /// Zusammenfassung für Schwellwert.
   /// </summary>
   public class Schwellwert : System.Windows.Forms.UserControl {
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Child control filling gbDescription; gg and gr hold its two limits and SetWert its current
      /// value, all of which SaveXmlData persists.
      /// </summary>
      public Ampel ampel;
      public System.Windows.Forms.GroupBox gbDescription;

      /// <summary>
      /// -1 means not bound to any registry entry; FIBU_Refresh then returns without touching the
      /// Ampel.
      /// </summary>
      public int fibu_id = -1;

      public Schwellwert() {
         InitializeComponent();
      }

      /// <summary>
      /// holt die letzten Werte für die Schwellwerte aus dem FIBU-Ctrl
      /// </summary>
      public void FIBU_Refresh() {
         // Any negative id returns here, not only -1.
         if (fibu_id < 0) {
            return;
         }

         // Returns null when no FIBU_Schwellwert with this id has been constructed or the registry
         // was cleared.
         FIBU_Schwellwert sw = FIBU_Schwellwert.GetById(fibu_id);
         if( null != sw ) {
            // False while the entry has never received a value through SetzeWert; this shows an
            // error dialog but the method continues.
            bool b = sw.AktualisiereWert();
            if( !b ) {
               global.ShowZendaDorErrMsg("Der Wert für '" + sw.name + "' konnte nicht ermittelt werden.");
            }
         }

         // The value is passed on even after a failed update, so the Ampel gets the last stored
         // wert (0 if never set); an unknown id gives decimal.MinValue. If the message sent by
         // AktualisiereWert causes SetzeWert to run synchronously, the new value is already shown
         // here.
         ampel.SetWert( null == sw ? decimal.MinValue : sw.wert);
      }

      /// <summary>
      /// Die verwendeten Ressourcen bereinigen.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Vom Komponenten-Designer generierter Code

      /// <summary>
      /// Erforderliche Methode für die Designerunterstützung.
      /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
      /// </summary>
      private void InitializeComponent() {
         this.gbDescription = new System.Windows.Forms.GroupBox();
         this.ampel = new zendador.Ampel();
         this.gbDescription.SuspendLayout();
         this.SuspendLayout();
         // 
         // gbDescription
         // 
         this.gbDescription.Controls.Add(this.ampel);
         this.gbDescription.Dock = System.Windows.Forms.DockStyle.Fill;
         this.gbDescription.Location = new System.Drawing.Point(0, 0);
         this.gbDescription.Name = "gbDescription";
         this.gbDescription.Size = new System.Drawing.Size(143, 175);
         this.gbDescription.TabIndex = 1;
         this.gbDescription.TabStop = false;
         this.gbDescription.Text = "<nicht belegt>";
         // 
         // ampel
         // 
         this.ampel.BackColor = System.Drawing.Color.Transparent;
         this.ampel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ampel.gg = 0M;
         this.ampel.gr = 0M;
         this.ampel.Location = new System.Drawing.Point(3, 16);
         this.ampel.Name = "ampel";
         this.ampel.Size = new System.Drawing.Size(137, 156);
         this.ampel.TabIndex = 0;
         // 
         // Schwellwert
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.SystemColors.Control;
         this.Controls.Add(this.gbDescription);
         this.Name = "Schwellwert";
         this.Size = new System.Drawing.Size(143, 175);
         this.gbDescription.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion
   }

    public class Schwellwerte : zendador_wnd {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public Panel pnlAmpeln;

        /// <summary>
        /// Number of lights built by the constructor and written by SaveXmlData, which indexes
        /// sws[0] to sws[iAnzAmpeln-1], so sws must hold at least this many entries.
        /// </summary>
        public int iAnzAmpeln = 1;
        public List<Schwellwert> sws = new List<Schwellwert>();

        /// <summary>
        /// Lights are created after InitializeComponent so pnlAmpeln exists when the layout call
        /// below runs.
        /// </summary>
        public Schwellwerte() : base(ZENDADOR_CTRLS.SCHWELLWERTE, null) {
            InitializeComponent();
         for (int i = 0; i < iAnzAmpeln; i++) {
            Schwellwert sw = new Schwellwert();
            sws.Add(sw);
         }
            // Called directly with null sender and args; the handler ignores both.
            pnlAmpeln_SizeChanged(null, null);
        }

      public void SetAmpelLayout() {
         Control[] ctrls = sws.ToArray();
         // Hands the controls and the panel to AmpelnKnr.SetAmpelLayout.
         AmpelnKnr.SetAmpelLayout(ctrls, pnlAmpeln);
      }

      private void pnlAmpeln_SizeChanged(object sender, System.EventArgs e) {
         SetAmpelLayout();
      }

        /// <summary>
        /// With bWerteAbholen set, every light fetches its value, and the window timestamp moves to
        /// the newest registry timestamp. For example, a current 10:00 with entries at 09:00 and
        /// 11:00 gives 11:00. Without it, the lights are only repainted and the timestamp is set to
        /// its current value.
        /// </summary>
        public void RefreshWerte(bool bWerteAbholen) {
            DateTime newTimestamp = last_aktualisierung;
            foreach(Schwellwert sw in sws) {
                if(bWerteAbholen) {
                    sw.FIBU_Refresh();
                    // Looked up again because FIBU_Refresh does not return the entry; unbound
                    // lights (fibu_id -1) yield null and are skipped.
                    FIBU_Schwellwert swFibU = FIBU_Schwellwert.GetById(sw.fibu_id);
                    if (null != swFibU){
                        if (newTimestamp < swFibU.letzte_aktualisierung) {
                            newTimestamp = swFibU.letzte_aktualisierung;
                        }
                    }
                }
                sw.Refresh();
            }
            SetLastAktualisierung(newTimestamp);
         
         // Redoes the layout after the repaint, through the same path as a panel resize.
         pnlAmpeln_SizeChanged(null, null);
      }

      public override WndPropCtrl GetPropCtrl(out bool sizeable, out int unique_id) {
         unique_id = -1;     // -1 = unbegrenzte Anzahl
         sizeable = false;   // ctrl ist nicht zeichnenderweise skalierbar

         Schwellwerte_Prop prop = new Schwellwerte_Prop();
         return prop;
      }

      /// <summary>
      /// Writes the count as attribute "ampeln" and one child element per light, named ampel1 to
      /// ampelN. Decimals are formatted with the current culture, matching the culture-dependent
      /// decimal.Parse in LoadXmlData.
      /// </summary>
      public override bool SaveXmlData(XmlDocument doc, XmlElement data) {
         if (!base.SaveXmlData(doc, data)) {
            return false;
         }
         data.SetAttribute("ampeln", iAnzAmpeln.ToString());
         for (int i = 0; i < iAnzAmpeln; i++) {
            Schwellwert sw = sws[i];
            XmlElement el_ampel = doc.CreateElement("ampel" + (i + 1).ToString());
            int fibuid = sw.fibu_id;
            decimal gw = sw.ampel.gg;
            decimal rw = sw.ampel.gr;
            decimal akt = sw.ampel.GetWert();
            el_ampel.SetAttribute("fibuid", fibuid.ToString());
            el_ampel.SetAttribute("gwert", gw.ToString());
            el_ampel.SetAttribute("rwert", rw.ToString());
            el_ampel.SetAttribute("wert", akt.ToString());
            data.AppendChild(el_ampel);
         }
         return true;
      }

      /// <summary>
      /// Replaces sws with one new control per child element whose name starts with "ampel", in
      /// document order. The new controls are laid out later, when DoLinking triggers the
      /// size-changed handler.
      /// </summary>
      public override zendador_wnd LoadXmlData(XmlDocument doc, XmlNode data, IZendadorProxy zendadorProxy) {
         base.LoadXmlData(doc, data, zendadorProxy);

         sws.Clear();
         foreach (XmlNode childnode in data.ChildNodes) {
            if (childnode.Name.StartsWith("ampel")) {
               Schwellwert sw = new Schwellwert();
               foreach (XmlAttribute attr in childnode.Attributes) {
                  if (attr.Name.CompareTo("fibuid") == 0) {
                     // The group box caption comes from the registry, so entries must be
                     // registered before loading; otherwise it keeps "<nicht belegt>".
                     sw.fibu_id = int.Parse(attr.Value);
                     FIBU_Schwellwert fswert = FIBU_Schwellwert.GetById(sw.fibu_id);
                     if (null != fswert) {
                        sw.gbDescription.Text = fswert.name;
                     }
                  }
                  else if (attr.Name.CompareTo("gwert") == 0) {
                     sw.ampel.gg = decimal.Parse(attr.Value);
                  }
                  else if (attr.Name.CompareTo("rwert") == 0) {
                     sw.ampel.gr = decimal.Parse(attr.Value);
                  }
                  else if (attr.Name.CompareTo("wert") == 0) {
                     // Attributes are processed in document order; SaveXmlData writes wert after
                     // gwert and rwert, so the limits are already in place when the value is set.
                     sw.ampel.SetWert(decimal.Parse(attr.Value));
                  }
               }
               sws.Add(sw);
            }
         }
         foreach (XmlAttribute attr in data.Attributes) {
            if (attr.Name.CompareTo("ampeln") == 0) {
               // Read after the children and taken as stored, without comparing it to the number
               // of lights just created.
               iAnzAmpeln = int.Parse(attr.Value);
            }
         }

         // Returns this instance rather than a new window.
         return this;
      }

      public override void DoLinking(ArrayList linking) {
         base.DoLinking(linking);
         pnlAmpeln_SizeChanged(null, null);
         // Without auto refresh, the loaded values are only repainted, not fetched.
         if (!definition.auto_refresh) {
            RefreshWerte(false);
         }
      }

      public override void SetDefinitionID(int fibu_id) {
         base.SetDefinitionID(fibu_id);
      }

      public override bool ShowRefreshButton() {
         return true;
      }

      /// <summary>
      /// Values are fetched and the timestamp updated before the base class handles the click.
      /// </summary>
      public override void OnRefreshButtonClick(bool bSendRefreshMessage) {
         RefreshWerte(true);
         base.OnRefreshButtonClick(bSendRefreshMessage);
      }


      /// <summary> 
      /// Die verwendeten Ressourcen bereinigen.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Vom Komponenten-Designer generierter Code

      /// <summary> 
      /// Erforderliche Methode für die Designerunterstützung. 
      /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
      /// </summary>
      private void InitializeComponent() {
         this.pnlAmpeln = new System.Windows.Forms.Panel();
         this.SuspendLayout();
         // 
         // pnlAmpeln
         // 
         this.pnlAmpeln.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.pnlAmpeln.BackColor = System.Drawing.SystemColors.Control;
         this.pnlAmpeln.Location = new System.Drawing.Point(3, 38);
         this.pnlAmpeln.Name = "pnlAmpeln";
         this.pnlAmpeln.Size = new System.Drawing.Size(362, 280);
         this.pnlAmpeln.TabIndex = 6;
         this.pnlAmpeln.SizeChanged += new System.EventHandler(this.pnlAmpeln_SizeChanged);
         // 
         // Schwellwerte
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.pnlAmpeln);
         this.Name = "Schwellwerte";
         this.Controls.SetChildIndex(this.pnlAmpeln, 0);
         this.Controls.SetChildIndex(this.lblTitle, 0);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion
   }


   public class FIBU_Schwellwert {
      public int fibu_id;
      public string name;
      public decimal wert;
      public DateTime letzte_aktualisierung = DateTime.MinValue;
      /// <summary>
      /// Shared by all instances; each constructor appends itself, and only ClearSchwellwerte
      /// removes entries. Duplicate ids are allowed, and GetById returns the first registered one.
      /// </summary>
      private static ArrayList schwellwerte = new ArrayList();

      /// <summary>
      /// Appends names in registration order without clearing the combo box first.
      /// </summary>
      public static void FillCmb(ComboBox cmb) {
         foreach (FIBU_Schwellwert sw in schwellwerte) {
            cmb.Items.Add(sw.name);
         }
      }

      public static void ClearSchwellwerte() {
         schwellwerte.Clear();
      }

      public static FIBU_Schwellwert GetById(int fibu_id) {
         foreach (FIBU_Schwellwert sw in schwellwerte) {
            if (sw.fibu_id == fibu_id) {
               return sw;
            }
         }
         return null;
      }

      public static FIBU_Schwellwert GetSchwellwertByName(string name) {
         foreach (FIBU_Schwellwert sw in schwellwerte) {
            // String.CompareTo compares culture-sensitively, and an entry with a null name throws
            // here.
            if (sw.name.CompareTo(name) == 0) {
               return sw;
            }
         }
         return null;
      }

      public FIBU_Schwellwert(int fibu_id, string name) {
         this.fibu_id = fibu_id;
         this.name = name;
         // Registration happens in the constructor, so creating an instance is enough to make it
         // findable.
         schwellwerte.Add(this);
      }

      public bool AktualisiereWert() {
         // Only -1 is rejected here; other negative ids still send a message.
         if( fibu_id == -1) {
            return false;
         }

         ZENDADOR_MSG.Send(ZENDADOR_MSGS.HOLE_SCHWELLWERT, fibu_id);
         // True means a value was set at some point, not necessarily by the message just sent.
         if (letzte_aktualisierung == DateTime.MinValue) {
            return false;
         }
         
         return true;
      }

      public void SetzeWert(decimal wert) {
         this.wert = wert;
         // The timestamp is what AktualisiereWert checks and what RefreshWerte compares against
         // the window timestamp.
         this.letzte_aktualisierung = DateTime.Now;
      }

      public bool HasNewerWert(DateTime cur) {
         // Strictly newer: an equal timestamp returns false.
         if (cur < letzte_aktualisierung) {
            return true;
         }
         return false;
      }
   }
}

/*
 * A COM-visible entry point that a host program drives through IZendaDor: it sets up shared global
 * state and either its own form (InitEF) or the shared ZendaDorDlg (InitRewe). It then forwards
 * display, XML, refresh, colour, threshold and per-window calls to static helpers and to windows
 * found by id in zendador_wnd.windows. Every public method of bcockpit except SetCmbEntrys catches
 * its exceptions and reports them through global.ShowZendaDorErrMsg instead of passing them to the
 * host. Filling a table follows a fixed order: LockClearTableCtrl takes mut_table and picks
 * curTab, the column and cell setters or SetTableData write into curTab, and UnlockTableCtrl
 * unlocks the table and releases the mutex. static_zendador only holds a static bcockpit field.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using zendador.def;

namespace zendador
{
    /// <summary>
    /// Registered for COM with a fixed GUID and ProgId, so the host can create the object by that
    /// ProgId.
    /// </summary>
    [ComVisible(true)]
    [Guid("4FA3F2D8-3A10-4c3a-8D9E-7A4F9DD13F16")]
    [ProgId("zendador.bcockpit")]
    public class bcockpit : IZendaDor
    {
        /// <summary>
        /// Shown to the user by ShowVersion.
        /// </summary>
        private const string version = "1.0.0.0";
        /// <summary>
        /// Form created by InitEF; it is null after InitRewe or OnDestroy, which is why Show,
        /// OnDestroy and OnSize test it first.
        /// </summary>
        private ZendaDorFrm bcpitform;
        /// <summary>
        /// Held from a successful LockClearTableCtrl until UnlockTableCtrl. A Mutex belongs to the
        /// thread that acquired it, so the release has to come from that same thread; otherwise
        /// ReleaseMutex throws and the error is reported.
        /// </summary>
        private Mutex mut_table = new Mutex();
        /// <summary>
        /// Table that the column, cell and diagram setters write to between lock and unlock; while
        /// it is null those setters return without doing anything.
        /// </summary>
        private Table curTab;

        public IconColor IconColor { get; set; }
        /// <summary>
        /// Set from the host's proxy in InitEF or to a legacy proxy in InitRewe, and passed on to
        /// ZendaDorDlg.dlg.LoadXml.
        /// </summary>
        public IZendadorProxy ZendadorProxy { get; private set; }

        /// <summary>
        /// Stores the host's message id and receiver window in ZENDADOR_MSG, sets a default control
        /// colour, creates the form and returns its window handle; any exception gives IntPtr.Zero.
        /// </summary>
        public IntPtr InitEF(int iCockpitMsg, IntPtr hwndReceiver, IZendadorProxy bcpitproxy)
        {
            try
            {
                global glob = new global();
                // Marks the non-REWE path for code that reads global.bIsREWE.
                global.bIsREWE = false;
                // Only a default: the host can replace it later through SetRgbColor with
                // COLOR_ID.CONTROL.
                global.SetColor(COLOR_ID.CONTROL, Color.FromArgb(250, 255, 242));
                ZENDADOR_MSG.iMsg = iCockpitMsg;
                ZENDADOR_MSG.hwndFibu = hwndReceiver;
                this.ZendadorProxy = bcpitproxy;
                this.bcpitform = new ZendaDorFrm(bcpitproxy);
                // Reading Handle makes Windows Forms create the window handle, so the host
                // receives a real window even before Show.
                return bcpitform.Handle;
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// Variant that uses the shared ZendaDorDlg instead of its own form. bcpitform stays null, so
        /// Show, OnDestroy and OnSize skip it.
        /// </summary>
        public ZendaDorDlg InitRewe(int iCockpitMsg, IntPtr hwndReceiver, Font font)
        {
            try
            {
                global glob = new global();
                global.bIsREWE = true;
                global.reweGlobalFont = font;
                ZENDADOR_MSG.iMsg = iCockpitMsg;
                ZENDADOR_MSG.hwndFibu = hwndReceiver;
                ZendaDorDlg.CreateDialog();
                // This variant has no proxy from the host, so a ZendadorLegacyMessageProxy is used
                // instead.
                ZendadorProxy = new ZendadorLegacyMessageProxy();
                this.bcpitform = null;
                // The dialog is returned only if every step above succeeds; any exception leads to
                // the null return below.
                return ZendaDorDlg.dlg;
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Works for both init variants: the own form is shown only when InitEF created it, while
        /// the shared dialog and the global visibility are handled in every case.
        /// </summary>
        public void Show()
        {
            try
            {
                if (this.bcpitform != null)
                {
                    this.bcpitform.Show();
                }
                ZendaDorDlg.ShowVALRITO();
                global.SetVisibility(true);
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Only the own form is closed; ZendaDorDlg is left alone.
        /// </summary>
        public void OnDestroy()
        {
            try
            {
                if (this.bcpitform != null)
                {
                    this.bcpitform.Close();
                }
                // Clearing the field makes later Show and OnSize calls skip the closed form.
                this.bcpitform = null;
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// The items-dialog calls only forward to zendador_items; on an exception this one returns
        /// IntPtr.Zero.
        /// </summary>
        public IntPtr CreateItemsDialog()
        {
            try
            {
                return zendador_items.CreateItemsDlg();
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
            return IntPtr.Zero;
        }

        public void CloseItemsDialog()
        {
            try
            {
                zendador_items.CloseItemsDlg();
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        public void ShowItemsDialog()
        {
            try
            {
                zendador_items.ShowItemsDlg();
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        public void ShowVersion()
        {
            try
            {
                global.ShowZendaDorInfoMsg("Business-Cockpit Version " + version);
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Either argument may be null to skip that part, so definitions and dialog content can be
        /// loaded separately.
        /// </summary>
        public void LoadXml(String sDefinition, String sVALRITO)
        {
            try
            {
                // Everything stays hidden while loading; the finally block turns visibility back
                // on even when a load throws.
                global.SetVisibility(false);
                if (sDefinition != null)
                {
                    global.definitions.LoadXml(sDefinition);
                }
                if (sVALRITO != null)
                {
                    // Requires InitRewe or another caller to have created ZendaDorDlg.dlg; otherwise
                    // the exception is reported.
                    ZendaDorDlg.dlg.LoadXml(sVALRITO,ZendadorProxy);
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
            finally
            {
                global.SetVisibility(true);
            }
        }

        /// <summary>
        /// A null argument does nothing; if ZendaDorDlg.dlg is null, the call throws
        /// NullReferenceException and that is reported.
        /// </summary>
        public void SaveXml(String sVALRITO)
        {
            try
            {
                if (sVALRITO != null)
                {
                    ZendaDorDlg.dlg.SaveXml(sVALRITO);
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Does nothing without the own form or when the size is unchanged. For example, with a
        /// form of 800x600, OnSize(800, 600) returns at once, while OnSize(1024, 600) toggles
        /// visibility off and on and then sets the width to 1024.
        /// </summary>
        public void OnSize(int cx, int cy)
        {
            try
            {
                if (this.bcpitform == null)
                {
                    return;
                }
                if (this.bcpitform.Width != cx || this.bcpitform.Height != cy)
                {
                    global.SetVisibility(false);
                    global.SetVisibility(true);
                    this.bcpitform.Width = cx;
                    this.bcpitform.Height = cy;
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// color_id is cast to COLOR_ID without a range check. Color.FromArgb throws
        /// ArgumentException for any component outside 0 to 255, and that exception is reported.
        /// </summary>
        public void SetRgbColor(int color_id, int r, int g, int b)
        {
            try
            {
                global.SetColor((COLOR_ID)color_id, Color.FromArgb(r, g, b));
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// The loop does not stop at the first match, so every Table window with this id gets the
        /// title.
        /// </summary>
        public void AddWindowTitle(int wnd_id, String title)
        {
            try
            {
                foreach (zendador_wnd window in zendador_wnd.windows)
                {
                    if (window is Table && window.id == wnd_id)
                    {
                        ((Table)window).AddWindowTitle(title);
                    }
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Stamps the current time as the last update on each Table with this id; SetTableData
        /// calls this after filling.
        /// </summary>
        public void SetWindowRefreshNow(int wnd_id)
        {
            try
            {
                foreach (zendador_wnd window in zendador_wnd.windows)
                {
                    if (window is Table && window.id == wnd_id)
                    {
                        ((Table)window).SetLastAktualisierung(DateTime.Now);
                    }
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Does nothing until a dialog exists.
        /// </summary>
        public void Refresh()
        {
            try
            {
                if (ZendaDorDlg.dlg != null)
                {
                    ZendaDorDlg.dlg.Refresh();
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        public void RefreshAllElements()
        {
            try
            {
                if (ZendaDorDlg.dlg != null)
                {
                    ZendaDorDlg.dlg.RefreshAllElements();
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Returns 1 only when the dialog reports a successful refresh; it returns 0 when there is
        /// no dialog or on an exception. iCurMand is still stored when there is no dialog, but not
        /// when the refresh throws.
        /// </summary>
        public int RefreshMandData(int iMandant)
        {
            int iRet = 0;

            try
            {
                if (ZendaDorDlg.dlg != null)
                {
                    iRet = ZendaDorDlg.dlg.RefreshMandData(iMandant) ? 1 : 0;
                }
                global.grundeinstellungen.iCurMand = iMandant;
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }

            return iRet;
        }

        public void LockClearTableCtrl(int wnd_id)
        {
            try
            {
                // Blocks until another thread's UnlockTableCtrl releases the mutex, so only one
                // fill sequence runs at a time.
                mut_table.WaitOne();
                curTab = null;
                // If several windows share wnd_id, the last matching Table in zendador_wnd.windows
                // becomes curTab.
                foreach (zendador_wnd window in zendador_wnd.windows)
                {
                    if (window is Table && window.id == wnd_id)
                    {
                        curTab = (Table)window;
                    }
                }
                // When no table matches, the mutex is released here, so no UnlockTableCtrl is
                // needed and the following setters do nothing.
                if (curTab == null)
                {
                    mut_table.ReleaseMutex();
                    return;
                }
                // The table is left empty and locked, and the mutex stays held until
                // UnlockTableCtrl.
                curTab.LockTable();
                if (curTab != null)
                {
                    curTab.ClearTable();
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// The only release point for a successful lock; without a current table the call does
        /// nothing, so an extra call is harmless.
        /// </summary>
        public void UnlockTableCtrl()
        {
            try
            {
                if (curTab != null)
                {
                    curTab.UnlockTable();
                    curTab = null;
                    mut_table.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// A null format is passed on as an empty string.
        /// </summary>
        public void SetColumnFormat(String columnformat)
        {
            try
            {
                if (columnformat == null) columnformat = String.Empty;

                if (curTab == null)
                {
                    return;
                }

                curTab.SetTableColumns(columnformat);
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Returns null when there is no current table or when reading the columns throws.
        /// </summary>
        public String GetColumnFormat()
        {
            try
            {
                if (curTab == null)
                {
                    return null;
                }

                return curTab.GetTableColumns();
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Forwarded only while a table is locked as curTab.
        /// </summary>
        public void SetValidDiagrammTypes(int valid_diagramm_types)
        {
            try
            {
                if (curTab == null)
                {
                    return;
                }

                curTab.SetValidDiagrammTypes(valid_diagramm_types);
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// A null mapping is passed on as an empty string.
        /// </summary>
        public void SetDiagrammDataZuordnung(String diagramm_data_zuordnung)
        {
            try
            {
                if (diagramm_data_zuordnung == null) diagramm_data_zuordnung = String.Empty;

                if (curTab == null)
                {
                    return;
                }

                curTab.SetDiagrammDataZuordnung(diagramm_data_zuordnung);
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// A null text becomes an empty string before it reaches the table.
        /// </summary>
        public void SetColumnText(int column, String text)
        {
            try
            {
                if (text == null) text = String.Empty;

                if (curTab == null)
                {
                    return;
                }

                curTab.SetColumnText(column, text);
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Row and column are passed through unchecked; a null value becomes an empty string.
        /// </summary>
        public void SetTableCell(int row, int column, String wert)
        {
            try
            {
                if (wert == null) wert = String.Empty;

                if (curTab == null)
                {
                    return;
                }

                curTab.SetCell(row, column, wert);
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// "$favoriten" is replaced by the user's Favorites folder, and any other "$" path is
        /// passed on unchanged. Explorer windows get TrySetPath, Browser windows get SetURL, and
        /// other window kinds are ignored. A null path throws in StartsWith and is reported.
        /// </summary>
        public void SetWndPath(int wnd_id, String path)
        {
            try
            {
                if (path.StartsWith("$"))
                {
                    if (path.Substring(1).CompareTo("favoriten") == 0)
                    {
                        path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Favorites);
                    }
                }
                foreach (zendador_wnd window in zendador_wnd.windows)
                {
                    if (window.id == wnd_id)
                    {
                        if (window is Explorer)
                        {
                            ((window as Explorer)).TrySetPath(path);
                        }
                        else if (window is Browser)
                        {
                            ((window as Browser)).SetURL(path);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Clears curTab without touching the lock or the mutex.
        /// </summary>
        public void ClearTable()
        {
            try
            {
                if (curTab == null)
                {
                    return;
                }

                curTab.ClearTable();
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Threshold calls forward to the static members of FIBU_Schwellwert.
        /// </summary>
        public void ClearSchwellwerte()
        {
            try
            {
                FIBU_Schwellwert.ClearSchwellwerte();
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Creates a threshold without setting a value; the new object is not kept here.
        /// </summary>
        public void AddSchwellwert(int fibu_id, String name)
        {
            try
            {
                new FIBU_Schwellwert(fibu_id, name);
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }
        /// <summary>
        /// Parsing uses the current culture. An unparsable or null value returns without creating
        /// the threshold, unlike SetSchwellwert, which falls back to 0.
        /// </summary>
        public void AddSchwellwert(int fibu_id, String name, String sWert)
        {
            try
            {
                decimal dWert = 0;
                if (!decimal.TryParse(sWert, out dWert))
                {
                    return;
                }
                new FIBU_Schwellwert(fibu_id, name).SetzeWert(dWert);
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// An unparsable or null value is stored as 0; the object returned by GetById is used
        /// directly.
        /// </summary>
        public void SetSchwellwert(int fibu_id, String sWert)
        {
            try
            {
                decimal dWert = 0;
                if (!decimal.TryParse(sWert, out dWert))
                {
                    dWert = 0;
                }
                FIBU_Schwellwert.GetById(fibu_id).SetzeWert(dWert);
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// Only the first window with this id opens its property dialog.
        /// </summary>
        public void ShowPropDlg(int wnd_id)
        {
            try
            {
                foreach (zendador_wnd window in zendador_wnd.windows)
                {
                    if (window.id == wnd_id)
                    {
                        window.ShowPropDlg();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// A zero handle restores the default cursor; any other handle is wrapped in a new Cursor.
        /// Only the first window with this id is changed.
        /// </summary>
        public void SetCursor(int wnd_id, IntPtr hCursor)
        {
            try
            {
                foreach (zendador_wnd window in zendador_wnd.windows)
                {
                    if (window.id == wnd_id)
                    {
                        if (hCursor == IntPtr.Zero)
                        {
                            window.Cursor = Cursors.Default;
                        }
                        else
                        {
                            window.Cursor = new Cursor(hCursor);
                        }
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
        }

        /// <summary>
        /// The only method with no try/catch, so exceptions from CtrlListElementCmb reach the
        /// caller.
        /// </summary>
        public void SetCmbEntrys(int id, String[] entrys, int select)
        {
            CtrlListElementCmb.SetCmbEntrys(id, entrys, select);
        }

        /// <summary>
        /// Returns the zero-based position of the "cmb&lt;id&gt;$" entry in the window's
        /// semicolon-separated input_boxes, or -1. For example, "txt1$a;cmb3$b" with id 3 gives 1.
        /// A window whose definition is not a VALRITOTable throws, and the exception is reported.
        /// </summary>
        public int GetCmbIndexByID(int wnd_id, int id)
        {
            try
            {
                foreach (zendador_wnd window in zendador_wnd.windows)
                {
                    if (window.id == wnd_id)
                    {
                        int i = 0;
                        // If this window has no matching entry, the outer loop carries on with
                        // later windows that share the id.
                        foreach (String eig in ((window.definition as VALRITOTable).input_boxes).Split(';'))
                        {
                            if (eig.StartsWith("cmb" + id.ToString() + "$"))
                            {
                                return i;
                            }
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }
            return -1;
        }

        /// <summary>
        /// Expects LockClearTableCtrl to have run first. The header fills column texts 0 to 2, and
        /// each row i fills cells (i,0), (i,1) and (i,2); for example, two rows write cells (0,0)
        /// through (1,2). Null strings become empty, and a null header skips the column texts.
        /// </summary>
        public void SetTableData(TableInfo tableinfo, int wnd_id)
        {
            try
            {
                if (tableinfo.header != null)
                {
                    if (tableinfo.header.header == null) tableinfo.header.header = String.Empty;
                    if (tableinfo.header.val1 == null) tableinfo.header.val1 = String.Empty;
                    if (tableinfo.header.val2 == null) tableinfo.header.val2 = String.Empty;

                    if (curTab == null)
                    {
                        // A return inside the try also skips the unlock and the refresh stamp
                        // below; without a current table, the unlock would do nothing anyway.
                        return;
                    }

                    curTab.SetColumnText(0, tableinfo.header.header);
                    curTab.SetColumnText(1, tableinfo.header.val1);
                    curTab.SetColumnText(2, tableinfo.header.val2);
                }
                for (int i = 0; i < tableinfo.rows.Count; i++)
                {
                    if (tableinfo.rows[i].header == null) tableinfo.rows[i].header = String.Empty;
                    if (tableinfo.rows[i].val1 == null) tableinfo.rows[i].val1 = String.Empty;
                    if (tableinfo.rows[i].val2 == null) tableinfo.rows[i].val2 = String.Empty;

                    if (curTab == null)
                    {
                        return;
                    }

                    curTab.SetCell(i, 0, tableinfo.rows[i].header);
                    curTab.SetCell(i, 1, tableinfo.rows[i].val1);
                    curTab.SetCell(i, 2, tableinfo.rows[i].val2);
                }
            }
            catch (Exception ex)
            {
                global.ShowZendaDorErrMsg(ex.ToString());
            }

            // These run after the try/catch, so after a caught error the table is still unlocked
            // and stamped with the current time.
            UnlockTableCtrl();
            SetWindowRefreshNow(wnd_id);
        }
    }

    /// <summary>
    /// Holds one bcockpit reference in a static field that starts as null; nothing in this class
    /// sets it.
    /// </summary>
    public class static_zendador
    {
        public static bcockpit zendador = null;

        public static_zendador()
        {
        }
    }
}

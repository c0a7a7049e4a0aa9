/*
 * Declares the shared enums and interfaces: control kinds, message codes, chart-type bits, colour
 * slots, drag-and-drop operations, icon colours and drilldown items and actions, plus the
 * COM-visible IZendaDor contract, the host-side IZendadorProxy and the Drilldownable hook.
 * ZENDADOR_CTRLS and COLOR_ID end in a COUNT member whose value is the number of entries before
 * it, so new entries belong ahead of it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace zendador
{
    // enums
    public enum ZENDADOR_CTRLS
    {
        BASE,
        KALENDER,
        NOTIZBLOCK,
        TABLE,
        TOP10,
        BROWSER,
        EXPLORER,
        SCHWELLWERTE,
        AMPEL_KNR,
        EXTERN_TABLE,
        EXTERN_AMPELN,
        TOP10TABLE,
        /// <summary>
        /// Equals 12, the number of control kinds above, because numbering starts at BASE = 0.
        /// </summary>
        COUNT
    }

    public enum ZENDADOR_MSGS
    {
        /// <summary>
        /// Numbering starts at 1, so 0 is never a message; later members follow implicitly up to
        /// GET_CMB_ENTRYS = 20, and inserting one renumbers all that follow.
        /// </summary>
        REFRESH_DATA = 1,
        HOLE_SCHWELLWERT,
        GET_PATH,
        SAVE,
        SHOW_ITEMS_DLG,
        LOAD,
        GET_ZENDADOR_NAME,
        GET_SALDO,
        PAGE_ADDED,
        PAGE_DELETED,
        CTRL_ADDED,
        CTRL_DELETED,
        ALL_REFRESHED,
        CTRL_REFRESHED,
        TAB_CHANGED,
        VALIDATE_INPUT,
        DRILLDOWN,
        GET_TMP_PDF_PATH,
        SEND_PDF_MAIL,
        GET_CMB_ENTRYS
    }

    public enum DIAGRAMM_TYPE
    {
        /// <summary>
        /// Each type is its own bit, so types combine into a mask, e.g. KREISDIAGRAMM |
        /// LINIENDIAGRAMM = 0x0005; LIST_FLAG uses the high bit 0x8000, apart from them.
        /// </summary>
        KREISDIAGRAMM = 0x0001,
        BALKENDIAGRAMM = 0x0002,
        LINIENDIAGRAMM = 0x0004,
        LIST_FLAG = 0x8000
    }

    public enum COLOR_ID
    {
        PAGE = 0,
        CONTROL,
        TITLE,
        TITLE_LINE,
        TAB_BUTTON_BORDER,
        TAB_BUTTON_NORMAL,
        TAB_BUTTON_HOVER,
        TAB_BUTTON_BACKGROUND,
        TAB_BUTTON_TEXT,
        DRAG_BACKGROUND,
        SPLIT_HOVER,
        /// <summary>
        /// The twenty chart colours run contiguously from DIAGRAMM_1 = 11 to DIAGRAMM_20 = 30, so
        /// they must stay one unbroken run.
        /// </summary>
        DIAGRAMM_1,
        DIAGRAMM_2,
        DIAGRAMM_3,
        DIAGRAMM_4,
        DIAGRAMM_5,
        DIAGRAMM_6,
        DIAGRAMM_7,
        DIAGRAMM_8,
        DIAGRAMM_9,
        DIAGRAMM_10,
        DIAGRAMM_11,
        DIAGRAMM_12,
        DIAGRAMM_13,
        DIAGRAMM_14,
        DIAGRAMM_15,
        DIAGRAMM_16,
        DIAGRAMM_17,
        DIAGRAMM_18,
        DIAGRAMM_19,
        DIAGRAMM_20,
        TAB_BUTTON_ACTIVE_BORDER,
        TAB_BUTTON_ACTIVE,
        /// <summary>
        /// Equals 33, the number of colour slots; the alias declared after it does not change this
        /// value.
        /// </summary>
        COUNT,
        /// <summary>
        /// First of the chart colours; series i takes DIAGRAMMFARBEN + i.
        /// </summary>
        DIAGRAMMFARBEN = DIAGRAMM_1
    }

    internal enum ZendaDorDragDropOPs
    {
        ADD_CONTROL = 1,
        MOVE_CONTROL
    }

    public enum IconColor
    {
        Blue = 25601,
        Green = 25600,
        Orange = 25602,
        Yellow = 25603,
        Traditional = 25604,
        White = 25605,
        OfficeBlue = 25606,
        OfficeBlack = 25607,
        /// <summary>
        /// -1 lies outside the 25600–25607 range used by the colours, so it cannot clash with one.
        /// </summary>
        Unchanged = -1,
        Count = 6
    }

    //interfaces definitions
    [Guid("2CA9B5B8-7264-4b76-8A08-C2790D0248E3")]
    [ComVisible(true)]
    public interface IZendaDor
    {
        /// <summary>
        /// COM clients bind to this interface by its Guid and by member order, so members should
        /// only be appended, never reordered or changed.
        /// </summary>
        IntPtr InitEF(int iCockpitMsg, IntPtr hwndReceiver, IZendadorProxy proxy);
        ZendaDorDlg InitRewe(int iCockpitMsg, IntPtr hwndReceiver, Font font);
        void Show();
        void OnDestroy();
        void ShowVersion();
        void ClearSchwellwerte();
        void AddSchwellwert(int fibu_id, string name);
        void AddSchwellwert(int fibu_id, string name, string wert);
        void SetSchwellwert(int fibu_id, string wert);
        void LoadXml(string sDefinition, string sVALRITO);
        void SaveXml(string sVALRITO);
        IntPtr CreateItemsDialog();
        void CloseItemsDialog();
        void ShowItemsDialog();
        void SetRgbColor(int color_id, int r, int g, int b);
        void OnSize(int cx, int cy);
        void AddWindowTitle(int wnd_id, string title);
        void SetWindowRefreshNow(int wnd_id);
        void LockClearTableCtrl(int wnd_id);
        void UnlockTableCtrl();
        void ClearTable();
        void SetColumnFormat(string columnformat);
        string GetColumnFormat();
        void SetDiagrammDataZuordnung(string diagramm_data_zuordnung);
        void SetColumnText(int column, string text);
        void SetTableCell(int row, int column, string wert);
        void SetWndPath(int wnd_id, string path);
        void Refresh();
        void RefreshAllElements();
        int RefreshMandData(int iMandant);
        void ShowPropDlg(int wnd_id);
        void SetCursor(int wnd_id, IntPtr hCursor);
        void SetCmbEntrys(int id, string[] entrys, int select);
        int GetCmbIndexByID(int wnd_id, int id);
        void SetValidDiagrammTypes(int valid_diagramm_types);
        void SetTableData(TableInfo tableinfo, int wnd_id);
    }

    public interface IZendadorProxy
    {
        decimal GetSaldo(string sKnr, bool bVorschau);
        bool CanAmpelVorschau();
    }

    public enum DRILLDOWN_ITEMS
    {
        /// <summary>
        /// NONE is 0, the default of an unset DRILLDOWN_ITEMS value.
        /// </summary>
        NONE,
        CTRL,
        TITEL,
        AKTUALISIERUNGSDATUM,
        TABELLE,
        AMPEL,
        AMPEL_TITLE,
        DIAGRAMM,
        KALENDER
    }

    public enum DRILLDOWN_AKTION
    {
        /// <summary>
        /// Starts at 1, so a default-initialised DRILLDOWN_AKTION (0) matches no action.
        /// </summary>
        HOVER = 1,
        KLICK_L,
        KLICK_R,
        KLICK_M,
        EXIT
    }

    public interface Drilldownable
    {
        void GetDrilldownInfo (DRILLDOWN_INFO info);
    }
}

/*
 * Base for the window-specific panel that WndPropDlg embeds. OnInit keeps the dialog, and an OnOK
 * result of false keeps the dialog open.
 */
using System.Windows.Forms;

namespace zendador
{
    public class WndPropCtrl : UserControl
    {
        protected WndPropDlg propDlg = null;

        public virtual bool OnInit(WndPropDlg propDlg, zendador_wnd wnd)
        {
            this.propDlg = propDlg;
            return true;
        }
        public virtual bool OnOK(zendador_wnd wnd)
        {
            return true;
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;

namespace velrolor
{
    /// <summary>
    /// A window showing one web page in WebView2. Without the WebView2 runtime (under Mono) the
    /// window opens but stays empty.
    /// </summary>
    public class WebViewForm : Form
    {
        private WebView2 webView;

        public WebViewForm()
        {
            webView = new WebView2() { Dock = DockStyle.Fill };
            Controls.Add(webView);
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// The address shown; setting it navigates there.
        /// </summary>
        public string Source
        {
            get { return webView.Source == null ? null : webView.Source.ToString(); }
            set { webView.Source = new Uri(value); }
        }

        public void OnSize(int cx, int cy)
        {
            ClientSize = new Size(cx, cy);
        }

        /// <summary>
        /// Loads the page again (once WebView2 runs) and repaints.
        /// </summary>
        public override void Refresh()
        {
            if (webView.CoreWebView2 != null)
                webView.Reload();
            base.Refresh();
        }
    }
}

/*
 * Wraps a native INativeWebViewProxy pointer and reports whether the native view needs the file
 * protocol. The one-argument constructor sets that flag to false.
 */
using velrolor;
using System.Runtime.InteropServices;

namespace netwr.WebView
{
    internal class WebViewProxy : IWebViewProxy
    {
        private unsafe INativeWebViewProxy* pNative;
        private bool bNeedsFileProtocol;

        public unsafe WebViewProxy(INativeWebViewProxy* pNative, [MarshalAs(UnmanagedType.U1)] bool bNeedsFileProtocol)
        {
            this.pNative = pNative;
            this.bNeedsFileProtocol = bNeedsFileProtocol;
        }

        public unsafe WebViewProxy(INativeWebViewProxy* pNative)
        {
            this.pNative = pNative;
            this.bNeedsFileProtocol = false;
        }

        public virtual bool NeedsFileProtocol
        {
            // U1 marshals the bool as a single byte for native callers.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return this.bNeedsFileProtocol; }
        }
    }
}

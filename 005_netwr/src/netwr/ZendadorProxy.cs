using System.Windows.Forms;
using zendador;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

namespace netwr
{
    internal unsafe class ZendadorProxy : IZendadorProxy
    {
        /// <summary>
        /// Only the native pointer is stored; its lifetime is managed by the native caller.
        /// </summary>
        public ZendadorProxy(INativeZendadorProxy* pNativeZendador)
        {
            this.pNativeZendador = pNativeZendador;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool RefreshGruppenwerteVergleich()
        {
            // Always returns true and never uses the native proxy.
            return true;
        }

        private INativeZendadorProxy* pNativeZendador;
    }
}

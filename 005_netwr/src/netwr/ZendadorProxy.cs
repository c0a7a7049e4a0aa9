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

        /// <summary>
        /// Asks the host through its native interface (first virtual function) for the balance of
        /// account sKnr, the preview balance when bVorschau is set.
        /// </summary>
        public virtual decimal GetSaldo(string sKnr, [MarshalAs(UnmanagedType.U1)] bool bVorschau)
        {
            System.IntPtr szKnr = Marshal.StringToHGlobalAnsi(sKnr);
            long saldo = ((delegate* unmanaged[Thiscall]<INativeZendadorProxy*, sbyte*, byte, long>)pNativeZendador->vtbl[0])(pNativeZendador, (sbyte*)szKnr, bVorschau ? (byte)1 : (byte)0);
            Marshal.FreeHGlobal(szKnr);
            return decimal.FromOACurrency(saldo);
        }

        /// <summary>
        /// Asks the host (second virtual function) whether it offers a preview for the traffic lights.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanAmpelVorschau()
        {
            return ((delegate* unmanaged[Thiscall]<INativeZendadorProxy*, byte>)pNativeZendador->vtbl[1])(pNativeZendador) != 0;
        }

        private INativeZendadorProxy* pNativeZendador;
    }
}

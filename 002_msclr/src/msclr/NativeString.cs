/*
 * Copies a managed string into unmanaged UTF-16 memory and writes that pointer into the caller's
 * slot. The pointer stays valid until Dispose, which frees the memory and zeroes the handle, so a
 * second disposal frees nothing.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace msclr
{
  namespace interop
  {
    internal unsafe class NativeString : context_node_base, IDisposable
    {
      private IntPtr _ip;

      public NativeString(char** _to_object, string _from_object)
      {
        IntPtr tmpIntPtr = Marshal.StringToHGlobalUni(_from_object);
        this._ip = tmpIntPtr;
        *_to_object = (char*)this._ip.ToPointer();
      }

      private void Free()
      {
        // A zero handle is skipped, so freeing an unallocated string is a no-op; _ip is
        // cleared after freeing.
        if (this._ip != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(_ip);
            this._ip = IntPtr.Zero;
        }
      }

      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose(bool disposing)
      {
        Free();
      }

      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }
    }
  }
}

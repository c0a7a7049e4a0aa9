using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

namespace msclr
{
  namespace interop
  {
    internal unsafe class NativeHandle : context_node_base, IDisposable
    {
      private sbyte* _ptr;

      /// <summary>
      /// Copies the string to unmanaged ANSI memory and hands the caller a raw pointer into it;
      /// that pointer is valid only until this object is disposed.
      /// </summary>
      public NativeHandle(sbyte** _to_object, string _from_object)
      {
        this._ptr = (sbyte*)Marshal.StringToHGlobalAnsi(_from_object).ToPointer();
        *_to_object = this._ptr;
      }

      private void Release()
      {
        // Releases the native pointer through Module1.hg and clears it.
        Module1.hg((void*)_ptr);
        _ptr = null;
      }

      /// <summary>
      /// Dispose always releases, whatever the disposing flag; the pointer is cleared, so a second
      /// call releases nothing.
      /// </summary>
      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose(bool disposing)
      {
        Release();
      }

      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }
    }
  }
}

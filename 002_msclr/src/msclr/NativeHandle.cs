using System;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;

namespace msclr
{
  namespace interop
  {
    internal unsafe class NativeHandle : context_node_base, IDisposable
    {
      private sbyte* _ptr;

      private void Release()
      {
        // Releases the native pointer through Module1.hg; _ptr is never set in this class.
        Module1.hg((void*)_ptr);
      }

      /// <summary>
      /// Dispose always releases, whatever the disposing flag, so calling it twice releases the
      /// same pointer twice.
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

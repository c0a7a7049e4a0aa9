/*
 * Owns a list of cleanup objects and, when disposed, disposes each IDisposable entry in insertion
 * order.
 */
using System;
using System.Collections.Generic;
using System.Runtime;

namespace msclr
{
  namespace interop
  {
    internal class marshal_context : IDisposable
    {
      public marshal_context()
      {
      }

      private void DisposeNodes()
      {
        IDisposable node_to_clean;
        LinkedList<object>.Enumerator enumerator = _clean_up_list.GetEnumerator();
        while (enumerator.MoveNext())
        {
          // Entries that are not IDisposable give null here and are skipped.
          node_to_clean = (enumerator.Current as IDisposable);
          if (null != node_to_clean)
          {
            node_to_clean.Dispose();
          }
        }

        // note: node_to_clean == null is not an error

      }

      protected virtual void Dispose(bool disposing)
      {
        if (disposing)
        {
          DisposeNodes();
        }
      }

      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Entries are never removed, so a second Dispose disposes them again; NativeString zeroes
      /// its handle and tolerates this.
      /// </summary>
      internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();
    }
  }
}

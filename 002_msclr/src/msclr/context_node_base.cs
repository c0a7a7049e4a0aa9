/*
 * Common base of the native string holders, with a static flag preset to true.
 */
using System.Runtime;

namespace msclr
{
  namespace interop
  {
    internal class context_node_base
    {
      public context_node_base()
      {
      }

      public static bool _Needs_Context = true;
    }
  }
}

using System.Runtime.InteropServices;

namespace std
{
  /// <summary>
  /// Fixed 24-byte opaque block for a native value; only handled through pointers.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 24)]
  internal unsafe struct CppValue
  {
    public static void MoveAssign(CppValue* target, CppValue* source)
    {
      Module1.MoveAssign(target, source);
    }
    /// <summary>
    /// Destroys the value in place through Module1.TidyValue; the memory itself is not freed.
    /// </summary>
    public static void Destroy(CppValue* value)
    {
      Module1.TidyValue(value, true, 0u);
    }
  }
}

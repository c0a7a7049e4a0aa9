using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native helpers the msclr and std pieces of this assembly call. Native text buffers here are
/// HGlobal blocks (see msclr.interop.NativeHandle). std.CppValue is the 24-byte std::string:
/// inline text (or the buffer pointer) @0, size @16, capacity @20; the text is inline while the
/// capacity is below 16.
/// </summary>
static class Module1
{
  /// <summary>Frees a native text buffer (delete[]).</summary>
  internal unsafe static void hg(void* p)
  {
    Marshal.FreeHGlobal(new IntPtr(p));
  }

  /// <summary>Move assignment: target takes source's text, source is left empty.</summary>
  internal unsafe static void MoveAssign(std.CppValue* target, std.CppValue* source)
  {
    if (target == source)
      return;
    TidyValue(target, true, 0u);
    byte* t = (byte*)target, s = (byte*)source;
    uint size = *(uint*)(s + 16), cap = *(uint*)(s + 20);
    if (cap < 16)
      Buffer.MemoryCopy(s, t, 16, size + 1);
    else
    {
      *(void**)t = *(void**)s;
      *(void**)s = null;
    }
    *(uint*)(t + 16) = size;
    *(uint*)(t + 20) = cap;
    TidyValue(source, false, 0u);
  }

  /// <summary>
  /// Tidy: when built and the text is on the heap, keeps its first newSize chars inline and frees the
  /// buffer; then the value is an inline string of newSize chars.
  /// </summary>
  internal unsafe static void TidyValue(std.CppValue* value, bool built, uint newSize)
  {
    byte* v = (byte*)value;
    if (built && *(uint*)(v + 20) >= 16)
    {
      byte* ptr = *(byte**)v;
      if (newSize > 0)
        Buffer.MemoryCopy(ptr, v, 16, newSize);
      hg(ptr);
    }
    *(uint*)(v + 20) = 15;
    *(uint*)(v + 16) = newSize;
    v[newSize] = 0;
  }
}

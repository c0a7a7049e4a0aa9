/// <summary>
/// Unsafe callback signature taking an index, a signed-byte pointer and two untyped pointers.
/// </summary>
internal unsafe delegate void SepaEnumDelegate(int i, sbyte* s, void* fn, void* lParam);

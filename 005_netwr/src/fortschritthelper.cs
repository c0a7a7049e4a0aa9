/// <summary>
/// Holds a single private untyped native pointer named param, and nothing else.
/// </summary>
class FortschrittHelper
{
    unsafe private void* param;
}

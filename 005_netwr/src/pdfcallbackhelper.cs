/// <summary>
/// Holds two private native pointers, cookie and text, and nothing else.
/// </summary>
class PdfCallbackHelper
{
    private unsafe void* cookie;
    private unsafe sbyte* text;
}

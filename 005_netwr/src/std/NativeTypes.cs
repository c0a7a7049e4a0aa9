using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// A native std::string (24 bytes): the text inline at 0 while cap is below 16, else ptr; size
    /// at 16 and cap (the room without the terminator) at 20.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    internal unsafe struct NativeBuffer
    {
        [FieldOffset(0)] public sbyte* ptr;
        [FieldOffset(16)] public uint size;
        [FieldOffset(20)] public uint cap;
    }

    /// <summary>A native string stream; its text buffer and stream part start at 104.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 108)]
    internal struct u { }

    /// <summary>A native string buffer: the stream buffer, its high-water mark at 56, mode flags at 60.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 64)]
    internal struct aa { }

    /// <summary>A native pointer holder: the pointer at 0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct NativeHandle { }
}

namespace msclr.interop.details
{
    /// <summary>A native handle holder: the pointer at 0.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct HandleHolder { }
}

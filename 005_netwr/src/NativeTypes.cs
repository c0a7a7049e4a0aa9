using System.Runtime.InteropServices;

// The native types the bridge handles only through pointers. Each is a plain block of the size the
// native declaration (x86) or the code's offsets give; none is read field by field from managed code
// unless it says so.

/// <summary>A window handle (HWND).</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct HWND__ { }

/// <summary>A module handle (HINSTANCE).</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HINSTANCE__ { }

/// <summary>SYSTEMTIME: eight 16-bit fields.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _SYSTEMTIME { }

/// <summary>The C++ runtime's throw description: attributes, unwind, forward compat, catchable types.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _s__ThrowInfo { }

/// <summary>EXCEPTION_POINTERS: exception record and context record.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _EXCEPTION_POINTERS { }

/// <summary>A native stream buffer (std::basic_streambuf): 56 bytes; a string buffer adds its
/// high-water mark at 56 and its mode flags at 60 (std.aa).</summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct StreamBuffer { }

/// <summary>The locale part of a native stream.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct StreamLocale { }

/// <summary>A native stream iterator.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct StreamIterator { }

/// <summary>The native std::ios_base of a stream.</summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
internal struct ios_base { }

/// <summary>A native file stream (std::basic_ifstream / basic_ofstream).</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct Stream { }

/// <summary>
/// A native string, 24 bytes, as std.NativeBuffer: text inline at 0 while the capacity (at 20) is
/// below 16, else a pointer at 0; the size at 16.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBuffer { }

/// <summary>
/// The host's dynamic string ("pds"): the handle of a private heap at 0 and the block holding the
/// zero-terminated text at 4, both 32-bit. Both zero means empty (InitPrivateHeap, ReleaseHeap).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeText { }

/// <summary>The host's native web view interface (a pointer to its table of virtual functions).</summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct INativeWebViewProxy { }

/// <summary>
/// The host's native cockpit interface: a pointer to its table of virtual functions, in this order:
/// GetSaldo(this, account, preview) returning the balance as a CY (int64 in 1/10000),
/// CanAmpelVorschau(this) returning a one-byte bool.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct INativeZendadorProxy
{
    public void** vtbl;
}

/// <summary>The host's database engines.</summary>
public enum DBENGINE
{
    DBENGINE_BTRIEVE,
    DBENGINE_MYSQL,
    DBENGINE_MSSQL
}

namespace CONNECTSQL_FLAGS
{
    /// <summary>Flags the host passes to the DB configuration dialog.</summary>
    public enum CONNECTSQL_FLAGS
    {
        E_DBCONFIG_ALLOW_NO_CHANGES = 1,
        E_NO_DBCONFIG_LIST = 2
    }
}

namespace PdfMDI.Cmd
{
    /// <summary>The host's PDF preview command ids.</summary>
    public enum CMD
    {
        CMD_PDFPREVIEW_ROTATE_SELECTION = 32771
    }
}

namespace Progress
{
    /// <summary>The states of a native progress run.</summary>
    internal enum State
    {
    }
}

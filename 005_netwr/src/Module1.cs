/*
 * Gathers the static state and the external entry points that the Module1 class works with. The
 * entry points cover the Windows heap, global memory, pointer encoding, windows, the shell,
 * threads and OLE time conversion. They also cover C runtime string and memory helpers, C++
 * library stream members, a host export and SpineDLL. Every static field is pinned at one address,
 * so native code can keep a pointer to it from one call to the next. String and buffer parameters
 * are raw pointers rather than managed strings, so the caller owns their allocation, zero
 * termination and lifetime. Sizes and handles are declared as uint and int, which match the native
 * widths only in a 32-bit process.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using std;
using b;
using System.IO;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this static at one address for its whole lifetime. A native
	/// pointer taken to it therefore stays valid across calls, and without the attribute such a
	/// pointer could go stale. Every field below carries the attribute for the same reason.
	/// </summary>
	[FixedAddressValueType]
	internal static int StartedCount;

	/// <summary>
	/// CurrentState, PreviousState, PendingState and LastState all share the Progress.State type,
	/// so one can be assigned straight to another. The order in which they are updated is set by
	/// the code that writes them.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State CurrentState;

	/// <summary>
	/// Starts as false, as any static bool does until it is assigned.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsFinished;

	[FixedAddressValueType]
	internal static Progress.State PreviousState;

	/// <summary>
	/// Starts at 0. As a signed int in unchecked code, it would wrap to int.MinValue after reaching
	/// int.MaxValue.
	/// </summary>
	[FixedAddressValueType]
	internal static int RetryCount;

	[FixedAddressValueType]
	internal static Progress.State PendingState;

	[FixedAddressValueType]
	internal static Progress.State LastState;

	/// <summary>
	/// Starts at 0, because no initializer is given.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Holds a pointer to parameterless function pointers, so arithmetic on it steps one function
	/// pointer at a time. For example, a 16-byte gap up to __onexitend_app_domain in a 32-bit
	/// process counts 4 slots.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Both this field and __onexitbegin_app_domain start null. While they are null, their
	/// difference is 0 slots.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Untyped and initially null, so whoever reads it must cast it to the real type. Because the
	/// field is pinned, its own address can also be handed to native code that fills it in.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* SavedPointer;

	[FixedAddressValueType]
	internal static int Flags;

	/// <summary>
	/// Reverses EncodePointer within the same process. Passing a pointer that was never encoded
	/// returns an unrelated value. The ReliabilityContract lets it be called inside a constrained
	/// execution region, declaring that it does not corrupt state and succeeds.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "DecodePointer", PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
	public unsafe static extern void* DecodePointer(void* Ptr);

	/// <summary>
	/// Mixes the pointer with a per-process secret value, so the stored value cannot be used as an
	/// address. Only DecodePointer in the same process gives the original pointer back.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = false, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "EncodePointer", PreserveSig = true)]
	[global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* EncodePointer(void* Ptr);

	/// <summary>
	/// The @ prefix lets the C# keyword new serve as the method name. The uint argument is the
	/// number of bytes requested.
	/// </summary>
	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "??2@YAPAXI@Z", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0);

	/// <summary>
	/// This declaration and the other __Cxx ones bind exports of the C runtime with Cdecl, so the
	/// caller pops the arguments. Because PreserveSig is set, their int results come back
	/// untouched.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "__CxxQueryExceptionSize", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "__CxxDetectRethrow", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "RaiseException", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Carries no DllImport, so this declaration names no library. The five sbyte pointers and the
	/// uint reach the callee as raw values, with no string conversion.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint EFGetRegStringA(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, uint p4, sbyte* p5);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "__CxxUnregisterExceptionObject", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "??3@YAXPAX@Z", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "__CxxExceptionFilter", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// Binds the very same entry point as delete above, so calling either name does the same thing.
	/// A block must be released through only one of them, and only once.
	/// </summary>
	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "??3@YAXPAX@Z", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteBlock(void* p0);

	/// <summary>
	/// Frees every block in the heap at once, so any pointer HeapAlloc returned from that heap is
	/// dangling afterwards. It returns nonzero on success. On a failure that returns 0, the error
	/// code can be read with Marshal.GetLastWin32Error, because SetLastError is set.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "HeapDestroy", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int HeapDestroy(void* p0);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "__CxxRegisterExceptionObject", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// The arguments are the owner window, the verb, the file, its parameters, the working
	/// directory and the show command. A null verb uses the default verb. A result above 32 means
	/// success, and 32 or less is an error code, for example 2 when the file was not found.
	/// </summary>
	[DllImport("SHELL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "ShellExecuteA", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern HINSTANCE__* ShellExecuteA(HWND__* p0, sbyte* p1, sbyte* p2, sbyte* p3, sbyte* p4, int p5);

	/// <summary>
	/// Puts the message in the queue of the thread that owns the window and returns without waiting
	/// for it to be handled. Anything pointed to by the two message parameters must therefore live
	/// until the receiver processes it. A nonzero result means the message was queued.
	/// </summary>
	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "PostMessageA", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int PostMessageA(HWND__* p0, uint p1, uint p2, int p3);

	/// <summary>
	/// The block must have come from the same heap handle passed as the first argument. A nonzero
	/// result means it was freed, and after that the pointer must not be used.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "HeapFree", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int HeapFree(void* p0, uint p1, void* p2);

	/// <summary>
	/// Copies correctly even when the two ranges overlap, and returns the destination pointer. For
	/// example, moving 4 bytes from offset 0 to offset 1 of "abcde" gives "aabcd".
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "memmove", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* p0, void* p1, uint p2);

	/// <summary>
	/// Binds the C runtime free. A null pointer is ignored. Any other pointer must come from the
	/// same runtime's allocator and be freed exactly once.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "free", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FreeString(sbyte* p0);

	/// <summary>
	/// Binds the same free as FreeString, so calls through either name behave the same.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "free", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void FreeBuffer(sbyte* p0);

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "__security_check_cookie", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void SecurityCheckCookie();

	/// <summary>
	/// Compares two zero-terminated strings without regard to letter case. The result is negative,
	/// zero or positive by order. For example, "Abc" and "abc" give 0, while "abc" and "abd" give a
	/// negative value.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "_stricmp", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _stricmp(sbyte* p0, sbyte* p1);

	/// <summary>
	/// The uint argument is the destination size including the terminator, so copying "hello" needs
	/// at least 6. With 5, the call returns a nonzero error, sets the first destination byte to 0
	/// and invokes the runtime's invalid parameter handler.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "strcpy_s", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

	/// <summary>
	/// Copies at most the count given in the last argument, and always adds a terminator. For
	/// example, with a destination size of 8, the source "abcdefghij" and a count of 5, the
	/// destination holds "abcde" followed by a zero byte. The call fails if count plus the
	/// terminator would not fit.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "strncpy_s", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int strncpy_s(sbyte* p0, uint p1, sbyte* p2, uint p3);

	/// <summary>
	/// The arguments are the options, the initial size and the maximum size. A maximum of 0 makes
	/// the heap growable. A null result means the heap could not be created.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "HeapCreate", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* HeapCreate(uint p0, uint p1, uint p2);

	/// <summary>
	/// Returns null when no block can be given, unless the heap was created to raise exceptions
	/// instead. The flag value 8 asks for the block to be zero-filled.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "HeapAlloc", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* HeapAlloc(void* p0, uint p1, uint p2);

	/// <summary>
	/// ThisCall passes the first pointer as the object the member runs on. MarshalAs I1 reads the
	/// native one-byte bool, whereas the default four-byte BOOL read would pick up stray upper
	/// bytes.
	/// </summary>
	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?fail@ios_base@std@@QBE_NXZ", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.I1)]
	internal unsafe static extern bool StreamFailed(ios_base* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?bad@ios_base@std@@QBEHXZ", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int StreamBad(ios_base* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?tellg@?$basic_istream@DU?$char_traits@D@std@@@std@@QAE?AV?$fpos@H@2@XZ", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long StreamPosition(ios_base* p0);

	/// <summary>
	/// Shares its name with the one-argument StreamPosition above. C# picks between the two by
	/// argument count, and both carry the position as a 64-bit long.
	/// </summary>
	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?seekg@?$basic_istream@DU?$char_traits@D@std@@@std@@QAEAAV12@V?$fpos@H@2@@Z", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern long StreamPosition(ios_base* p0, long p1);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?close@?$basic_filebuf@DU?$char_traits@D@std@@@std@@QAEPAV12@XZ", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void CloseStreamBuffer(StreamBuffer* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?close@?$basic_ifstream@DU?$char_traits@D@std@@@std@@QAEXXZ", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void CloseStream(Stream* p0);

	/// <summary>
	/// The last argument is sent as one byte through MarshalAs I1, which matches the native bool
	/// width. The default four-byte BOOL would shift any arguments that follow it.
	/// </summary>
	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?open@?$basic_ifstream@DU?$char_traits@D@std@@@std@@QAEXPBDHH@Z", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void OpenStream(Stream* p0, int p1, [MarshalAs(UnmanagedType.I1)] bool p2);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?rdbuf@?$basic_ifstream@DU?$char_traits@D@std@@@std@@QBEPAV?$basic_filebuf@DU?$char_traits@D@std@@@2@XZ", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern StreamBuffer* GetStreamBuffer(Stream* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?read@?$basic_istream@DU?$char_traits@D@std@@@std@@QAEAAV12@PADH@Z", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern StreamLocale* ReadStream(StreamLocale* p0, int p1);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "??1?$basic_ifstream@DU?$char_traits@D@std@@@std@@UAE@XZ", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyStreamIterator(StreamIterator* p0);

	/// <summary>
	/// This accessor and the other text accessors below return a raw sbyte pointer rather than a
	/// managed string, so no copy or conversion happens on the managed side. Turning the bytes into
	/// a string is left to the caller, for example new string(ptr), which reads up to the first
	/// zero byte.
	/// </summary>
	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?str@?$basic_ostringstream@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBE?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@2@XZ", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetOutputStringText(StreamBuffer* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?str@?$basic_istringstream@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBE?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@2@XZ", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetInputStringText(StreamBuffer* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?str@?$basic_stringbuf@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBE?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@2@XZ", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetStringBufferText(StreamBuffer* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?str@?$basic_stringstream@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBE?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@2@XZ", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte* GetStringStreamText(StreamBuffer* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?str@?$basic_ifstream@DU?$char_traits@D@std@@@std@@QBE?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@2@XZ", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte* GetFileStreamText(StreamBuffer* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?str@?$basic_stringbuf@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEXABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@2@@Z", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetStringBufferText(StreamBuffer* p0, int p1);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?str@?$basic_stringstream@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEXABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@2@@Z", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetStringStreamText(StreamBuffer* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?str@?$basic_ostringstream@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@2@XZ", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* TakeOutputStringText(StreamBuffer* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?str@?$basic_istringstream@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEXABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@2@@Z", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetInputStringText(StreamBuffer* p0, int p1);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?str@?$basic_ifstream@DU?$char_traits@D@std@@@std@@QAEXHH@Z", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void SetStreamText(StreamBuffer* p0, sbyte* p1, sbyte* p2);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?str@?$basic_stringbuf@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAEXABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@2@H@Z", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void SetStreamText(StreamBuffer* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?str@?$basic_istream@DU?$char_traits@D@std@@@std@@QBE?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@2@XZ", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetInputStreamText(StreamBuffer* p0);

	/// <summary>
	/// Returns the native bool as a raw sbyte, so any nonzero value means open. Comparing the
	/// result with 0 works whether true comes back as 1 or as some other nonzero byte.
	/// </summary>
	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?is_open@?$basic_ifstream@DU?$char_traits@D@std@@@std@@QBE_NXZ", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte IsStreamOpen(Stream* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "??0?$basic_ifstream@DU?$char_traits@D@std@@@std@@QAE@ABV01@@Z", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern Stream* CopyStream(Stream* p0);

	/// <summary>
	/// Builds its object in storage that the caller supplies as the first argument and returns a
	/// pointer to it. That storage must be large enough and must stay in place for as long as the
	/// object is used.
	/// </summary>
	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "??0?$basic_ifstream@DU?$char_traits@D@std@@@std@@QAE@ABV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@1@H@Z", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern StreamIterator* ConstructStreamIterator(StreamIterator* p0, StreamBuffer* p1, int p2);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "??0?$basic_ifstream@DU?$char_traits@D@std@@@std@@IAE@PBD@Z", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern StreamBuffer* ConstructStreamBuffer(StreamBuffer* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "??1?$basic_ifstream@DU?$char_traits@D@std@@@std@@QAE@XZ", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern StreamLocale* ReleaseStream(Stream* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "??1?$basic_istream@DU?$char_traits@D@std@@@std@@UAE@XZ", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyStreamLocale(StreamLocale* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "??0?$basic_ifstream@DU?$char_traits@D@std@@@std@@IAE@XZ", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern StreamLocale* ConstructStreamLocale(StreamLocale* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?sgetc@?$basic_streambuf@DU?$char_traits@D@std@@@std@@QAEHXZ", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int PeekChar(StreamBuffer* p0, sbyte p1);

	/// <summary>
	/// Both the count and the result are 64-bit longs, so counts above int.MaxValue fit without
	/// truncation.
	/// </summary>
	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?sputn@?$basic_streambuf@DU?$char_traits@D@std@@@std@@QAE_JPBD_J@Z", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long PutChars(StreamBuffer* p0, sbyte* p1, long p2);

	// An export of the host program itself; the host stand-in serves it from libhost.so (stubs/host).
	[DllImport("host", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "EFGetRegIntA", ExactSpelling = true)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint EFGetRegIntA(sbyte* p0, sbyte* p1, int p2, sbyte* p3);

	/// <summary>
	/// The runtime loads SpineDLL.dll on the first call. If the library or its export cannot be
	/// found, the call throws DllNotFoundException or EntryPointNotFoundException. The one-byte
	/// MarshalAs keeps the bool result from picking up stray bytes.
	/// </summary>
	[DllImport("SpineDLL.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "IsReady", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.I1)]
	internal static extern bool IsReady();

	/// <summary>
	/// Lowers the thread's suspend count by one and returns the count it had before. The thread
	/// runs once the count reaches 0. For example, a result of 2 means the count is now 1 and the
	/// thread is still suspended, while 0xFFFFFFFF means the call failed.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "ResumeThread", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint ResumeThread(void* p0);

	/// <summary>
	/// The arguments are the module, the string resource id, a buffer and its size in characters.
	/// The result is the number of characters copied, not counting the terminator. A size of 0
	/// instead stores a read-only pointer to the resource in the buffer. The char pointer is a raw
	/// pointer, so the CharSet setting does not change it.
	/// </summary>
	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "LoadStringW", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int LoadStringW(HINSTANCE__* p0, uint p1, char* p2, int p3);

	/// <summary>
	/// The whole part of the double counts days from the automation base date, and the fraction
	/// gives the time of day. For example, adding 0.5 moves the result to noon of the same day. The
	/// call returns nonzero on success and 0 when the value cannot be converted.
	/// </summary>
	[DllImport("OLEAUT32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "VariantTimeToSystemTime", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int VariantTimeToSystemTime(double p0, _SYSTEMTIME* p1);

	/// <summary>
	/// On failure it returns the native -1, which as a uint is 0xFFFFFFFF. Check the result against
	/// uint.MaxValue, not 0, because a zero-byte block is a valid size.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "HeapSize", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern uint HeapSize(void* p0, uint p1, void* p2);

	/// <summary>
	/// Carries no DllImport, so this declaration names no library. The four strings arrive as raw
	/// zero-terminated byte pointers, and the int result is passed back as is.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int EFWriteRegStringA(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	/// <summary>
	/// Carries no DllImport either. An allocation failure can only show up as a null return, so
	/// callers must check for null before writing.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* Allocate(uint p0);

	/// <summary>
	/// The result is the reverse of most APIs: null means the memory was freed, and returning the
	/// same handle means it was not.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "GlobalFree", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* GlobalFree(void* p0);

	/// <summary>
	/// The arguments are the code page, flags, the wide string, its length, the output buffer, its
	/// size, a default char and a used-default flag. A wide length of -1 converts through the
	/// terminator and counts it, so "abc" in a single-byte code page gives 4. An output size of 0
	/// writes nothing and returns the bytes that would be needed, so callers can size the buffer
	/// first.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "WideCharToMultiByte", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	/// <summary>
	/// With flag 0, the fixed kind of block, the result is the memory pointer itself. With the
	/// moveable flag, the result is a handle that must be locked before use. Adding 0x40 zero-fills
	/// the block, and a null result means the allocation failed.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "GlobalAlloc", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* GlobalAlloc(uint p0, uint p1);

	/// <summary>
	/// Returns the active window attached to the calling thread's message queue, or null if that
	/// thread has none.
	/// </summary>
	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "GetActiveWindow", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern HWND__* GetActiveWindow();

	/// <summary>
	/// Returns nonzero only while the handle names an existing window. Because window handles can
	/// be reused, a nonzero result does not prove it is still the same window.
	/// </summary>
	[DllImport("USER32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "IsWindow", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int IsWindow(HWND__* p0);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "?is_open@?$basic_ofstream@DU?$char_traits@D@std@@@std@@QBE_NXZ", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte IsOutputStreamOpen(Stream* p0, sbyte p1);

	[DllImport("MSVCP100.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall, CharSet = CharSet.Unicode, EntryPoint = "??0?$basic_ofstream@DU?$char_traits@D@std@@@std@@IAE@XZ", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern StreamLocale* ConstructOutputStream(StreamLocale* p0, sbyte p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Reports a runtime error for the given code and ends the process, so code after this call
	/// does not run.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "_amsg_exit", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// The argument is in milliseconds. A value of 0 gives up the rest of the current time slice to
	/// other ready threads.
	/// </summary>
	[DllImport("KERNEL32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, EntryPoint = "Sleep", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// Runs the C runtime's termination handlers and flushes its streams, but leaves the process
	/// running. It should therefore be called at most once, after all other C runtime use.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "_cexit", ExactSpelling = true, PreserveSig = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern void _cexit();

	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "_except_handler4_common", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// Calls the current terminate handler, which by default aborts the process. The call does not
	/// return to the caller.
	/// </summary>
	[DllImport("MSVCR100.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "terminate", ExactSpelling = true, PreserveSig = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();
}

// Stand-in for the native host program (stubs/host): the native strings and records the host hands
// to 005_netwr's bridge, made from the user's input, and the reading of what comes back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace host
{
	/// <summary>
	/// Native memory the host hands to the bridge; it lives until the host ends.
	/// </summary>
	internal static unsafe class Native
	{
		private static readonly List<IntPtr> blocks = new List<IntPtr>();

		private static IntPtr Keep(IntPtr p)
		{
			blocks.Add(p);
			return p;
		}

		/// <summary>A zero-terminated ANSI string (char*).</summary>
		public static sbyte* A(string s)
		{
			return (sbyte*)Keep(Marshal.StringToHGlobalAnsi(s ?? string.Empty));
		}

		/// <summary>A zero-terminated UTF-16 string (wchar_t*, BSTR text).</summary>
		public static char* W(string s)
		{
			return (char*)Keep(Marshal.StringToHGlobalUni(s ?? string.Empty));
		}

		/// <summary>A zero-terminated UTF-8 string.</summary>
		public static sbyte* Utf8(string s)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(s + "\0");
			IntPtr p = Keep(Marshal.AllocHGlobal(bytes.Length));
			Marshal.Copy(bytes, 0, p, bytes.Length);
			return (sbyte*)p;
		}

		/// <summary>A zeroed buffer of size bytes (char buf[size], records).</summary>
		public static byte* Buffer(int size)
		{
			byte* p = (byte*)Keep(Marshal.AllocHGlobal(size));
			new Span<byte>(p, size).Clear();
			return p;
		}

		/// <summary>The host's dynamic string (heap handle, block), empty.</summary>
		public static NativeText* Text()
		{
			return Module1.InitPrivateHeap((NativeText*)Buffer(8));
		}

		/// <summary>The text of a dynamic string: the block's address is the second 32-bit field.</summary>
		public static string Read(NativeText* pds)
		{
			int block = ((int*)pds)[1];
			return block == 0 ? string.Empty : new string((sbyte*)(long)block);
		}

		public static string Str(sbyte* s)
		{
			return s == null ? null : new string(s);
		}

		/// <summary>Copies s (ANSI) into the fixed field of size bytes, cut to leave the terminator.</summary>
		public static void Put(sbyte* field, int size, string s)
		{
			sbyte* ansi = A(s);
			int n = 0;
			while (n < size - 1 && ansi[n] != 0)
			{
				field[n] = ansi[n];
				n++;
			}
			field[n] = 0;
		}

		/// <summary>A fixed field at offset off of the record (zero-terminated, at most size bytes).</summary>
		public static string Field(byte* record, int off, int size)
		{
			byte* copy = Buffer(size + 1);
			System.Buffer.MemoryCopy(record + off, copy, size, size);
			return Marshal.PtrToStringAnsi((IntPtr)copy);
		}

		/// <summary>An amount as the host keeps it, CY: int64 in 1/10000.</summary>
		public static long CY(string amount)
		{
			return decimal.ToOACurrency(decimal.Parse(amount, NumberStyles.Number, CultureInfo.CurrentCulture));
		}

		/// <summary>The lines of a small input file, without empty lines and # comments.</summary>
		public static List<string> Lines(string file)
		{
			List<string> lines = new List<string>();
			foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
			{
				if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#"))
					lines.Add(line);
			}
			return lines;
		}

		/// <summary>A key=value input file.</summary>
		public static Dictionary<string, string> Pairs(string file)
		{
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			foreach (string line in Lines(file))
			{
				int i = line.IndexOf('=');
				if (i > 0)
					pairs[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
			}
			return pairs;
		}

		/// <summary>The fields of a ;-separated line, at least count of them.</summary>
		public static string[] Split(string line, int count)
		{
			string[] f = line.Split(';');
			if (f.Length < count)
				Array.Resize(ref f, count);
			for (int i = 0; i < f.Length; i++)
				f[i] = (f[i] ?? string.Empty).Trim();
			return f;
		}
	}
}

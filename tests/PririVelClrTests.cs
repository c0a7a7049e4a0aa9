/*
 * Calls DmsHelper.Instance the way the native host does, with ANSI strings made by Marshal and
 * freed in finally blocks. The calls run against a temporary archive folder holding a login file
 * and two PDFs with index files. The instance carries state across calls: DmsInit picks an
 * adapter, CreateConnection logs in, SearchForDocuments needs that connection, and
 * GetLastStatusMessage reports on the call before it. A last test builds
 * msclr.interop.NativeHandle through emitted IL and reads its private _ptr.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using PririVel.CLR;
using Xunit;

// 002_msclr: PririVel.CLR.DmsHelper, called as the native host calls it (ANSI strings), against the
// DMS stand-in (stubs/dms): an archive folder with a login and two documents with index fields.
public class PririVelClrTests
{
	static string MakeArchive()
	{
		string dir = Path.Combine(Path.GetTempPath(), "dms" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		// One login per line as user=password. buha and geheim are the pair the tests log in with.
		File.WriteAllText(Path.Combine(dir, "benutzer.txt"), "buha=geheim\n");
		foreach (string nr in new[] { "4711", "4712" })
		{
			File.WriteAllText(Path.Combine(dir, "RE" + nr + ".pdf"), "%PDF-1.4");
			// Both documents share Konto=2000 and differ only in Belegnummer.
			File.WriteAllText(Path.Combine(dir, "RE" + nr + ".pdf.idx"), "Belegnummer=" + nr + "\nKonto=2000\n");
		}
		return dir;
	}

	static unsafe bool Connect(string dbPar, string user, string password)
	{
		IntPtr a = Marshal.StringToHGlobalAnsi(dbPar), b = Marshal.StringToHGlobalAnsi(user), c = Marshal.StringToHGlobalAnsi(password);
		try { return DmsHelper.Instance.CreateConnection((sbyte*)a, (sbyte*)b, (sbyte*)c); }
		finally { Marshal.FreeHGlobal(a); Marshal.FreeHGlobal(b); Marshal.FreeHGlobal(c); }
	}

	static unsafe bool Search(string searchString)
	{
		IntPtr s = Marshal.StringToHGlobalAnsi(searchString);
		try { return DmsHelper.Instance.SearchForDocuments((sbyte*)s); }
		finally { Marshal.FreeHGlobal(s); }
	}

	static string LastStatus()
	{
		string meldung = null;
		DmsHelper.Instance.GetLastStatusMessage(ref meldung);
		return meldung;
	}

	[Fact]
	public void SearchFindsTheDocumentsOfTheArchive()
	{
		string dir = MakeArchive();
		Assert.True(DmsHelper.Instance.DmsInit(DmsTyp.Docuware));
		Assert.True(Connect(dir, "buha", "geheim"));
		Assert.True(DmsHelper.Instance.ConnectionExits());
		// Konto=2000 matches both documents and 4712 matches only RE4712, so a single hit shows
		// that every part of the search must match.
		Assert.True(Search("Konto=2000;4712"));
		Assert.EndsWith("1 Dokument(e) zu 'Konto=2000;4712' gefunden: RE4712.pdf", LastStatus());
		string name = null;
		Assert.Equal(1, DmsHelper.Instance.GetDmsVersion(ref name));
		Assert.NotEqual("", name);
		Assert.True(DmsHelper.Instance.DestroyConnection());
		Directory.Delete(dir, true);
	}

	[Fact]
	public void WrongConnectionGivesTheLastStatusMessage()
	{
		string dir = MakeArchive();
		Assert.True(DmsHelper.Instance.DmsInit(DmsTyp.Elo));
		// A wrong password gives no connection and a status naming the user, and a later search
		// fails with its own status.
		Assert.False(Connect(dir, "buha", "falsch"));
		Assert.False(DmsHelper.Instance.ConnectionExits());
		Assert.Contains("Anmeldung von 'buha'", LastStatus());
		Assert.False(Search("4711"));
		Assert.EndsWith("keine Verbindung.", LastStatus());
		Directory.Delete(dir, true);
	}

	[Fact]
	public void EnumDmsTracesEveryAdapter()
	{
		var writer = new StringWriter();
		var listener = new TextWriterTraceListener(writer);
		Trace.Listeners.Add(listener);
		try { DmsHelper.EnumDms(); }
		finally { Trace.Listeners.Remove(listener); }
		// Each adapter writes one newline-terminated line, so splitting on '\n' leaves one empty
		// tail: 12 lines means 12 adapters.
		Assert.Equal(12, writer.ToString().Split('\n').Length - 1);
		Assert.Contains("pelsaria.DMSImplementierung.DMSHabelImplementierung Habel 1", writer.ToString());
	}

	// NativeHandle (msclr) set no _ptr, so disposing it released nothing.
	[Fact]
	public unsafe void NativeHandleKeepsThePointerItHandsOut()
	{
		Type type = typeof(DmsHelper).Assembly.GetType("msclr.interop.NativeHandle");
		// the constructor takes sbyte**, which reflection cannot pass under Mono: call it from IL
		var make = new DynamicMethod("make", typeof(object), new[] { typeof(IntPtr), typeof(string) }, typeof(PririVelClrTests).Module, true);
		ILGenerator il = make.GetILGenerator();
		il.Emit(OpCodes.Ldarg_0);
		il.Emit(OpCodes.Ldarg_1);
		il.Emit(OpCodes.Newobj, type.GetConstructors()[0]);
		il.Emit(OpCodes.Ret);
		sbyte* text = null;
		// The constructor gets the address of text and stores into it a native copy of the string,
		// which text then points to.
		var handle = (IDisposable)((Func<IntPtr, string, object>)make.CreateDelegate(typeof(Func<IntPtr, string, object>)))((IntPtr)(&text), "Beleg 4711");
		Assert.Equal("Beleg 4711", new string(text));
		var read = new DynamicMethod("read", typeof(IntPtr), new[] { typeof(object) }, typeof(PririVelClrTests).Module, true);
		il = read.GetILGenerator();
		il.Emit(OpCodes.Ldarg_0);
		il.Emit(OpCodes.Castclass, type);
		il.Emit(OpCodes.Ldfld, type.GetField("_ptr", BindingFlags.NonPublic | BindingFlags.Instance));
		il.Emit(OpCodes.Ret);
		// _ptr must hold the same pointer that was handed out, so Dispose has that pointer to
		// release.
		Assert.Equal((IntPtr)text, ((Func<object, IntPtr>)read.CreateDelegate(typeof(Func<object, IntPtr>)))(handle));
		handle.Dispose();
	}
}

// Stand-in for the native host program (stubs/host): its main window. Its handle is the one the
// bridge and the cockpit, tiles, PDF, table and receipt forms get; the window messages they send it
// come through stubs/win32 to the window procedure registered here, which answers them as the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace host
{
	/// <summary>
	/// A job: runs in the main window once it is shown. It returns what the host does when its main
	/// window closes (the window stays open until then), or null when the job is done.
	/// </summary>
	internal delegate Action Job(HostWindow host, string[] args);

	internal unsafe class HostWindow : Form
	{
		public const uint WM_COMMAND = 0x0111;
		/// <summary>The host's own messages: cockpit, PDF form, table form, tile check, receipt dialog.</summary>
		public const uint MSG_COCKPIT = 0x8001, MSG_PDF = 0x8002, MSG_TABLE = 0x8003, WMA_CHECKCOMMAND = 0x8004, MSG_OCR = 0x8005;

		private delegate IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
		[DllImport("win32stub")] private static extern WndProc Win32Stub_SetWndProc(WndProc proc);
		[DllImport("win32stub")] private static extern int Win32Stub_PumpMessages();

		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate uint GetRegInt(IntPtr section, IntPtr key, int def, IntPtr baseKey);
		[DllImport("host")] private static extern void Host_SetExports(GetRegInt regInt);

		// Kept while registered, else the GC collects them.
		private static WndProc proc;
		private static GetRegInt regInt;

		/// <summary>What the window procedure does with a message: (wParam, lParam) to the result.</summary>
		public readonly Dictionary<uint, Func<IntPtr, IntPtr, IntPtr>> Messages = new Dictionary<uint, Func<IntPtr, IntPtr, IntPtr>>();
		public int ExitCode;

		private readonly Job job;
		private readonly string[] args;
		private Action onClose;

		public HostWindow(Job job, string[] args, int autoSeconds)
		{
			this.job = job;
			this.args = args;
			Text = "pelsaria";
			ClientSize = new System.Drawing.Size(1000, 700);
			proc = HostProc;
			Win32Stub_SetWndProc(proc);
			regInt = EFGetRegIntA;
			Host_SetExports(regInt);
			// The message loop of the posted messages.
			Timer pump = new Timer { Interval = 50 };
			pump.Tick += delegate { Win32Stub_PumpMessages(); };
			pump.Start();
			if (autoSeconds > 0)
			{
				Timer auto = new Timer { Interval = autoSeconds * 1000 };
				auto.Tick += delegate { PlayUser(); };
				auto.Start();
			}
		}

		/// <summary>The window handle as the bridge takes it.</summary>
		public HWND__* Hwnd
		{
			get { return (HWND__*)Handle.ToPointer(); }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			onClose = Run(() => job(this, args));
			if (onClose == null)
				BeginInvoke((Action)Close);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (onClose != null)
				Run(() => { onClose(); return null; });
			Win32Stub_SetWndProc(null);
			base.OnFormClosed(e);
		}

		private Action Run(Func<Action> f)
		{
			try
			{
				return f();
			}
			catch (Exception ex)
			{
				Console.WriteLine("Fehler: " + ex);
				ExitCode = 1;
				return null;
			}
		}

		private IntPtr HostProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
		{
			Func<IntPtr, IntPtr, IntPtr> handler;
			if (!Messages.TryGetValue(msg, out handler))
			{
				Console.WriteLine("Nachricht 0x{0:X} ({1}, {2}) ohne Antwort", msg, wParam, lParam);
				return IntPtr.Zero;
			}
			IntPtr result = IntPtr.Zero;
			Run(() => { result = handler(wParam, lParam); return null; });
			return result;
		}

		/// <summary>
		/// The host's integer setting (export EFGetRegIntA): HKCU\SOFTWARE\pelsaria\settings\section
		/// (or the base key given), value key; the default when it is not set.
		/// </summary>
		private static uint EFGetRegIntA(IntPtr section, IntPtr key, int def, IntPtr baseKey)
		{
			string sub = (baseKey == IntPtr.Zero ? @"SOFTWARE\pelsaria\settings" : Marshal.PtrToStringAnsi(baseKey)) + "\\" + Marshal.PtrToStringAnsi(section);
			using (RegistryKey k = Registry.CurrentUser.OpenSubKey(sub))
			{
				object value = k == null ? null : k.GetValue(Marshal.PtrToStringAnsi(key));
				uint result = (uint)(value is int ? (int)value : def);
				Console.WriteLine("EFGetRegIntA({0}, {1}): {2}", sub, Marshal.PtrToStringAnsi(key), result);
				return result;
			}
		}

		/// <summary>
		/// --auto: plays the user who answers the open dialog with its default button (or closes it)
		/// and, with no dialog left, closes the main window.
		/// </summary>
		private void PlayUser()
		{
			Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != this && f.Visible && f.Modal);
			if (dialog == null)
				Close();
			else if (dialog.AcceptButton != null)
				dialog.AcceptButton.PerformClick();
			else
				dialog.Close();
		}
	}
}

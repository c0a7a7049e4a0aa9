using System;
using System.Runtime.InteropServices;
using System.Text;

namespace pelsaria.Shared
{
	/// <summary>
	/// Asks the host window (hwndFibu, message iMsg) for texts such as the message-box caption;
	/// the host fills the buffer before SendMessage returns.
	/// </summary>
	public static class User32Helper
	{
		public static int iMsg;
		public static IntPtr hwndFibu;

		[DllImport("USER32.dll", CharSet = CharSet.Unicode, EntryPoint = "SendMessageW")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, StringBuilder lParam);

		public static int Send(int wParam, StringBuilder text)
		{
			return Send(new IntPtr(wParam), text);
		}

		public static int Send(IntPtr wParam, StringBuilder text)
		{
			return SendMessage(hwndFibu, iMsg, wParam, text).ToInt32();
		}
	}
}

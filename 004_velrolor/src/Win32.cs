/*
 * Declares the user32 SendMessageW and PostMessageW entry points with window-message constants, so
 * managed code can send or post messages to native windows.
 */
using System;
using System.Runtime.InteropServices;

namespace velrolor
{
    public static class Win32
    {
        public const uint WM_COMMAND = 0x0111;
        public const int MAX_PATH = 260;

        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The native BOOL result is marshalled to bool.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "PostMessageW")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }
}

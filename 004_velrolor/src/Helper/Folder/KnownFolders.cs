using System;
using System.Runtime.InteropServices;

namespace velrolor.Helper.Folder
{
    public enum KnownFolder
    {
        Downloads
    }

    public static class KnownFolders
    {
        private static readonly Guid guidDownloads = new Guid("374DE290-123F-4565-9164-39C4925E467B");

        [DllImport("shell32.dll")]
        private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr ppszPath);

        /// <summary>
        /// Path of the user's known folder; throws when the shell cannot tell it (the caller then
        /// builds the path itself).
        /// </summary>
        public static string GetPath(KnownFolder folder)
        {
            IntPtr p;
            int hr = SHGetKnownFolderPath(guidDownloads, 0, IntPtr.Zero, out p);
            if (hr != 0)
                Marshal.ThrowExceptionForHR(hr);
            try
            {
                return Marshal.PtrToStringUni(p);
            }
            finally
            {
                Marshal.FreeCoTaskMem(p);
            }
        }
    }
}

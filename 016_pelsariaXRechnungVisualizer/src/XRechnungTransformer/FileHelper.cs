using System;
using System.Diagnostics;

namespace pelsaria.XRechnungTransformer
{
    public static class FileHelper
    {
        /// <summary>
        /// Opens the file with the program the system has for it.
        /// </summary>
        public static void OpenFile(string filepath)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // Mono's shell execute tries to run the file itself and never reaches the desktop's
                // opener, so the file goes to xdg-open directly.
                Process.Start("xdg-open", "\"" + filepath + "\"");
            }
            else
            {
                Process.Start(filepath);
            }
        }
    }
}

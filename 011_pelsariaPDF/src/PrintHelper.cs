/*
 * Declares two native print entry points of the viewer DLL. The ANSI variant takes a file name and
 * options, and the Unicode variant also takes a data string with its length.
 */
using System.Runtime.InteropServices;

namespace pelsaria.PDF
{
  internal class PrintHelper
  {

    /// <summary>
    /// CharSet.Ansi marshals every string argument as single-byte text, and StdCall has to match
    /// the DLL's export.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("wPDFViewPlus04.dll", EntryPoint = "pdfPrint",
        CharSet = System.Runtime.InteropServices.CharSet.Ansi, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    public static extern int pdfPrint(string filename, string password,
              string license_name, string license_key, int license_code, string options);

    /// <summary>
    /// The strings are marshalled as UTF-16, and datalen travels beside data as its explicit
    /// length.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("wPDFViewPlus04.dll", EntryPoint = "pdfPrintW",
        CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    public static extern int pdfPrintW(string filename, string password, string license_name,
      string license_key, int license_code, string options, string data, int datalen);
  }
}

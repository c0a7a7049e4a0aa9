using System;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace pelsaria.Pdf.Report
{
    /// <summary>
    /// Stands in for the host's silent start under Mono, where a named shared-memory block made in
    /// one process is not seen from another: creates the block (args[0], a name containing
    /// "pelsariaPdf_") holding the UTF-8 report text of the file args[1], then runs the report
    /// program's entry in this process, whose command line names the block.
    /// </summary>
    static class SilentStart
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 2 || !args[0].Contains("pelsariaPdf_"))
            {
                Console.Error.WriteLine("usage: pelsaria.Pdf.Report.SilentStart.exe pelsariaPdf_<name> <report text file>");
                return 2;
            }
            byte[] text = File.ReadAllBytes(args[1]);
            using (var mmf = MemoryMappedFile.CreateNew(args[0], text.Length))
            {
                using (var stream = mmf.CreateViewStream())
                {
                    stream.Write(text, 0, text.Length);
                }
                typeof(PdfReportForm).Assembly.EntryPoint.Invoke(null, null);
            }
            return 0;
        }
    }
}

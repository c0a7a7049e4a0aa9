/*
 * Builds the one "skaproc" trace switch on first use; its configured level gates all tracing, and
 * a failure to build it is only traced.
 */
using System;
using System.Diagnostics;

namespace pelsaria.Belege.skaproc
{
    internal static class EnvSettings
    {
        public const TraceLevel TraceLevelSkaproc = TraceLevel.Error;
        public static TraceSwitch TraceSkaproc { get; private set; }
        static EnvSettings()
        {
            try
            {
                TraceSkaproc = new TraceSwitch("skaproc", "skaproc");
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }
    }
}

/*
 * Creates the ebilanz TraceSwitch on the first read of TraceEBilanz and returns that same cached
 * instance on every later read.
 */
using System.Diagnostics;

namespace netwr.EBilanz
{
    class EnvSettings
    {
        private static TraceSwitch _traceEBilanz = null;

        public static TraceSwitch TraceEBilanz
        {
            get
            {
                if (null == _traceEBilanz)
                    _traceEBilanz = new TraceSwitch("ebilanz", "ebilanz");
                return _traceEBilanz;
            }

        }

    }
}

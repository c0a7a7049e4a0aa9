/*
 * Supplies a shared trace switch named bmd, created on the first read of TraceBmd and cached in a
 * static field, and returns the invariant culture as CI.
 */
using System.Diagnostics;
using System.Globalization;

namespace netwr.Bmd
{
    internal class EnvSettings
    {
        public static TraceSwitch TraceBmd
        {
            get
            {
                if (EnvSettings._traceBmd == null)
                {
                    EnvSettings._traceBmd = new TraceSwitch("bmd", "bmd");
                }
                return EnvSettings._traceBmd;
            }
        }

        public static CultureInfo CI { get { return CultureInfo.InvariantCulture; } }

        private static TraceSwitch _traceBmd = null;
    }
}

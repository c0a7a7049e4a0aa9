/*
 * Creates the TraceSwitch named camt on the first read of TraceCamt and returns that cached
 * instance on later reads.
 */
using System.Diagnostics;

namespace Camt
{
    class EnvSettings
    {
        private static TraceSwitch _traceCamt = null;

        public static TraceSwitch TraceCamt
        {
            get
            {
                if (null == _traceCamt)
                    _traceCamt = new TraceSwitch("camt", "camt");
                return _traceCamt;

            }
        }

    }
}

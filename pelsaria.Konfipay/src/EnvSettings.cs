/*
 * Lazily creates one shared TraceSwitch named konfipay, whose level comes from the switch of that
 * name in the application configuration.
 */
using System.Diagnostics;

namespace pelsaria.Konfipay
{
    public static class EnvSettings
    {
        private static TraceSwitch _traceKonfipay = null;

        public static TraceSwitch TraceKonfipay
        {
            get
            {
                if (null == _traceKonfipay)
                    _traceKonfipay = new TraceSwitch("konfipay", "konfipay");
                return _traceKonfipay;
            }
        }
    }
}

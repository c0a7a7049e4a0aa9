/*
 * Creates two trace switches on first read and reuses them afterwards: exml.xml gates tracing of
 * produced values and nodes, and exml.xsd gates tracing of the schema walk.
 */
using System.Diagnostics;

namespace pelsaria.Eric.Xml
{
	internal static class EnvSettings
	{
		private static TraceSwitch _traceValue;
		private static TraceSwitch _traceXsd;

		public static TraceSwitch TraceValue
		{
			get
			{
				if (_traceValue == null)
				{
					_traceValue = new TraceSwitch("exml.xml", "Werte ausgeben");
				}
				return _traceValue;
			}
		}

		public static TraceSwitch TraceXsd
		{
			get
			{
				if (_traceXsd == null)
				{
					_traceXsd = new TraceSwitch("exml.xsd", "Struktur ausgeben");
				}
				return _traceXsd;
			}
		}
	}
}

/*
 * Carries the header values that EricHelper.CreateVorsatzE50 writes under Vorsatz. The constructor
 * is private, so instances come from Create, after which properties may still be changed.
 */
namespace pelsaria.Eric.Xml
{
	public class EricVorsatzdaten
	{
		private EricVorsatzdaten()
		{
		}

		public string Unterfallart { get; set; }
		public string Vorgang { get; set; }
		public string StNr { get; set; }
		public string Zeitraum { get; set; }
		public string AbsName { get; set; }
		public string AbsStr { get; set; }
		public string AbsPlz { get; set; }
		public string AbsOrt { get; set; }
		public string Copyright { get; set; }
		public string OrdNrArt { get; set; }
		public EricRueckUebermittlung RueckUebermittlung { get; set; }

		/// <summary>
		/// Each parameter sets the property of the same name. RueckUebermittlung is always created
		/// with Bescheid set to "2", and a caller can replace it through the public setter.
		/// </summary>
		public static EricVorsatzdaten Create(string unterfallart,
												string vorgang,
												string zeitraum,
												string absName,
												string absStr,
												string absPlz,
												string absOrt,
												string copyright,
												string ordNrArt,
												string stnr)
		{
			return new EricVorsatzdaten
			{
				Unterfallart = unterfallart,
				Vorgang = vorgang,
				Zeitraum = zeitraum,
				AbsName = absName,
				AbsStr = absStr,
				AbsPlz = absPlz,
				AbsOrt = absOrt,
				Copyright = copyright,
				OrdNrArt = ordNrArt,
				StNr = stnr,
				RueckUebermittlung = new EricRueckUebermittlung { Bescheid = "2" }
			};
		}
	}
}

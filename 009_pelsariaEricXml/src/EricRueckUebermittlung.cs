/*
 * Holds the Bescheid text that EricHelper writes inside Rueckuebermittlung.
 */
namespace pelsaria.Eric.Xml
{
	public class EricRueckUebermittlung
	{
		public string Bescheid { get; set; }
	}
}

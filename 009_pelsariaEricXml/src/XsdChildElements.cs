/*
 * Records every name the traverser asks a value for, and answers null so that no nodes get built.
 */
using System.Collections.Generic;

namespace pelsaria.Eric.Xml
{
	class XsdChildElements
	{
		public XsdChildElements()
		{
			Elements = new List<string>();
		}

		public List<string> Elements { get; private set; }

		public string OnQueryValue(string name, int occurrency)
		{
			Elements.Add(name);
			return null;
		}
	}
}

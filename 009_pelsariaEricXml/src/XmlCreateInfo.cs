/*
 * Answers the traverser's value and repeat-count queries from Feld elements loaded by ExtractInfo.
 * Each Feld's wert is stored with its index under its nr attribute. QueryValue and
 * QueryOccurrencies drop the first character of a schema name to find that key, so before
 * ExtractInfo they return null or 0. BeginNode and EndNode only track the depth that
 * GetFormattedString indents by.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml;

namespace pelsaria.Eric.Xml
{
	public class XmlCreateInfo
	{
		private class FkValue
		{
			public int Index { get; set; }
			public string Value { get; set; }
		}

		/// <summary>
		/// Values for one nr in the order ExtractInfo met them. Get returns the first match, so a
		/// repeated index keeps its earlier value.
		/// </summary>
		private class FkValues
		{
			private FkValues()
			{
			}

			public FkValues(FkValue val)
			{
				Values = new List<FkValue>();
				Values.Add(val);
			}

			public void Add(FkValue val)
			{
				Values.Add(val);
			}

			public List<FkValue> Values { get; private set; }

			public FkValue Get(int index)
			{
				return Values.Find(x => x.Index == index);
			}
		}

		private int level;
		private Dictionary<string, FkValues> Nodes = new Dictionary<string, FkValues>();

		public string GetFormattedString(string prefix, string name, string val)
		{
			var sb = new StringBuilder();
			sb.Append(prefix);
			sb.Append(' ');

			// Two spaces per level. At level 2, prefix ">", name "X" and value "1" give "> " plus
			// four spaces plus "X: 1".
			for (int i = 0; i != level; i++)
			{
				sb.Append("  ");
			}

			sb.Append(name);
			if (!string.IsNullOrEmpty(val))
			{
				sb.AppendFormat(": {0}", val);
			}

			return sb.ToString();
		}

		public int QueryOccurrencies(string name, int maxOccurrencies, string[] elements)
		{
			if (maxOccurrencies > 1 && elements != null)
			{
				var counters = new List<int>();
				foreach (var element in elements)
				{
					// For example, "E0100001" is looked up as "0100001". Names with no stored
					// values are skipped.
					var searchElement = element.Substring(1);
					FkValues fkValues = null;
					if (Nodes.TryGetValue(searchElement, out fkValues))
					{
						// Last() is the value added most recently, not the largest index. Indices
						// added as 3 then 1 count as 1.
						counters.Add(fkValues.Values.Last().Index);
					}
					
				}

				if (counters.Count > 0)
				{
					var max = counters.Max();

					return max;
				}
			}

			return 0;
		}

		public string QueryValue(string name, int occurrency)
		{
			if (name.StartsWith("E"))
			{
				var search = name.Substring(1);

				if (Nodes.ContainsKey(search))
				{
					var node = Nodes.First(p => p.Key == search);

					// Occurrency 0 is read as the first occurrence.
					if (occurrency == 0) occurrency = 1;
					var val = node.Value.Get(occurrency);

					return val != null ? val.Value : null;
				}
			}

			return null;
		}

		public void BeginNode(string name)
		{
			level++;
		}

		public void EndNode(string name)
		{
			level--;
		}

		private XmlNamespaceManager CreateNamespaceManager(XmlNameTable nt, string ns)
		{
			var nsMgr = new XmlNamespaceManager(nt);
			nsMgr.AddNamespace(string.Empty, ns);
			nsMgr.AddNamespace("n", ns);
			return nsMgr;
		}

		public void ExtractInfo(string xml, string ns)
		{
			try
			{
				var doc = new XmlDocument();
				doc.LoadXml(xml);
				var nsmgr = CreateNamespaceManager(doc.NameTable, ns);

				foreach (XmlNode node in doc.SelectNodes("//n:Feld", nsmgr))
				{
					var nr = node.Attributes["nr"];
					var wert = node.Attributes["wert"];
					var index = node.Attributes["index"];

					int idxVal = 1;
					// TryParse sets idxVal to 0 when the attribute is not a number, overwriting
					// the 1. Such a value is stored at index 0, which QueryValue never requests
					// because it maps 0 to 1.
					int.TryParse(index.Value, out idxVal);

					if (Nodes.ContainsKey(nr.Value))
					{
						Nodes[nr.Value].Add(new FkValue { Index = idxVal, Value = wert.Value });
					}
					else
					{
						FkValues fkValues = new FkValues(new FkValue { Index = idxVal, Value = wert.Value });
						Nodes.Add(nr.Value, fkValues);
					}
				}
			}
			catch (XmlException xe)
			{
				// Malformed xml fails in LoadXml before anything is stored, so Nodes stays as it
				// was.
				Trace.WriteLine(xe);
			}
		}
	}
}

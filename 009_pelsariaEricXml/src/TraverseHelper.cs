/*
 * Turns an XSD into an XML document. It subscribes an ICreateInfoHelper's four methods to a new
 * XsdTraverser, walks the schema from mainElement, then passes the result's root element to the
 * header delegate. The string overload opens the XSD as an embedded resource and calls the reader
 * overload.
 */
using System.IO;
using System.Xml;
using pelsaria.Shared;

namespace pelsaria.Eric.Xml
{
	public static class TraverseHelper
	{
		public static XmlDocument Traverse(TextReader srXsd, string mainElement, string ns, ICreateInfoHelper createInfoHelper, EricHelper.CreateVorsatzDelegate CreateVorsatz, EricVorsatzdaten vorsatzDaten)
		{
			var traverser = new XsdTraverser();
			// Each call uses a new traverser, so handlers never pile up across calls.
			traverser.OnQueryValue += createInfoHelper.QueryValue;
			traverser.OnBeginNode += createInfoHelper.BeginNode;
			traverser.OnEndNode += createInfoHelper.EndNode;
			traverser.OnQueryOccurrencies += createInfoHelper.QueryOccurrencies;
			var doc = traverser.Traverse(srXsd, mainElement, ns);
			// A null result, from a malformed XSD or a missing mainElement, makes
			// doc.DocumentElement throw here. A document with no root element gives the delegate a
			// null parent.
			CreateVorsatz(doc.DocumentElement, ns, vorsatzDaten);

			return doc;
		}

		/// <summary>
		/// Loads the XSD from an embedded resource under the "pelsaria.Eric.Xml" namespace and
		/// disposes the reader once the document is built.
		/// </summary>
		public static XmlDocument Traverse(string resourceNameXsd, string mainElement, string ns, ICreateInfoHelper createInfoHelper, EricHelper.CreateVorsatzDelegate CreateVorsatz, EricVorsatzdaten vorsatzDaten)
		{
			XmlDocument doc = null;
			using (var srXsd = ResourceHelper.LoadFromResource(typeof(TraverseHelper), "pelsaria.Eric.Xml", resourceNameXsd))
			{
				doc = Traverse(srXsd, mainElement, ns, createInfoHelper, CreateVorsatz, vorsatzDaten);
			}

			return doc;
		}
	}
}

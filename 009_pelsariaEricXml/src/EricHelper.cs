/*
 * Builds the Vorsatz header block of a generated document. CreateVorsatzE50 appends a Vorsatz
 * element under the given parent and gives it one child element for each non-empty field of an
 * EricVorsatzdaten, then a Rueckuebermittlung element that holds Bescheid. Every element is
 * created in the parent's owner document and in the namespace passed in. The small helpers differ
 * only in the tag they pass to CreateText.
 */
using System;
using System.Xml;

namespace pelsaria.Eric.Xml
{
	public static class EricHelper
	{
		/// <summary>
		/// TraverseHelper.Traverse calls a method of this shape with the generated document's root
		/// element, the namespace and the header data once the schema walk is done.
		/// </summary>
		public delegate void CreateVorsatzDelegate(XmlNode parent, string ns, EricVorsatzdaten vorsatzDaten);

		#region helper

		/// <summary>
		/// Returns the new element so the caller can add children to it.
		/// </summary>
		internal static XmlNode CreateRückübermittlung(XmlNode parent, string ns)
		{
			var e = parent.OwnerDocument.CreateNode(XmlNodeType.Element, "Rueckuebermittlung", ns);
			parent.AppendChild(e);
			return e;
		}

		internal static void CreateBescheid(XmlNode parent, string ns, string text)
		{
			CreateText(parent, ns, "Bescheid", text);
		}

		internal static XmlNode CreateVorsatz(XmlNode parent, string ns)
		{
			var e = parent.OwnerDocument.CreateNode(XmlNodeType.Element, "Vorsatz", ns);
			parent.AppendChild(e);
			return e;
		}

		internal static void SetText(XmlNode node, string ns, string value)
		{
			// The cast to XmlText relies on CreateNode returning a text node for XmlNodeType.Text.
			var t = node.OwnerDocument.CreateNode(XmlNodeType.Text, string.Empty, ns) as XmlText;
			t.Value = value;
			node.AppendChild(t);
		}

		/// <summary>
		/// Null or empty text adds nothing, so an unset field gives no element at all rather than
		/// an empty one. The text is attached before the element goes under parent.
		/// </summary>
		internal static void CreateText(XmlNode parent, string ns, string tag, string text)
		{
			if (!string.IsNullOrEmpty(text))
			{
				var e = parent.OwnerDocument.CreateNode(XmlNodeType.Element, tag, ns);
				SetText(e, ns, text);
				parent.AppendChild(e);
			}
		}

		internal static void CreateUnterfallart(XmlNode parent, string ns, string text)
		{
			CreateText(parent, ns, "Unterfallart", text);
		}

		internal static void CreateVorgang(XmlNode parent, string ns, string text)
		{
			CreateText(parent, ns, "Vorgang", text);
		}

		internal static void CreateZeitraum(XmlNode parent, string ns, string text)
		{
			CreateText(parent, ns, "Zeitraum", text);
		}

		internal static void CreateAbsName(XmlNode parent, string ns, string text)
		{
			CreateText(parent, ns, "AbsName", text);
		}

		internal static void CreateAbsStr(XmlNode parent, string ns, string text)
		{
			CreateText(parent, ns, "AbsStr", text);
		}

		internal static void CreateAbsPLZ(XmlNode parent, string ns, string text)
		{
			CreateText(parent, ns, "AbsPlz", text);
		}

		internal static void CreateAbsOrt(XmlNode parent, string ns, string text)
		{
			CreateText(parent, ns, "AbsOrt", text);
		}

		internal static void CreateCopyright(XmlNode parent, string ns, string text)
		{
			CreateText(parent, ns, "Copyright", text);
		}

		internal static void CreateOrdNrArt(XmlNode parent, string ns, string text)
		{
			CreateText(parent, ns, "OrdNrArt", text);
		}

		internal static void CreateStNr(XmlNode parent, string ns, string text)
		{
			CreateText(parent, ns, "StNr", text);
		}

		#endregion

		/// <summary>
		/// Children appear in call order, so StNr comes third even though EricVorsatzdaten.Create
		/// takes stnr last. Any exception, for example from a null vorsatzDaten or
		/// RueckUebermittlung, is swallowed, and elements appended before it stay in the tree.
		/// </summary>
		public static void CreateVorsatzE50(XmlNode parent, string ns, EricVorsatzdaten vorsatzDaten)
		{
			try
			{
				var node = CreateVorsatz(parent, ns);

				CreateUnterfallart(node, ns, vorsatzDaten.Unterfallart);
				CreateVorgang(node, ns, vorsatzDaten.Vorgang);
				CreateStNr(node, ns, vorsatzDaten.StNr);
				CreateZeitraum(node, ns, vorsatzDaten.Zeitraum);
				CreateAbsName(node, ns, vorsatzDaten.AbsName);
				CreateAbsStr(node, ns, vorsatzDaten.AbsStr);
				CreateAbsPLZ(node, ns, vorsatzDaten.AbsPlz);
				CreateAbsOrt(node, ns, vorsatzDaten.AbsOrt);
				CreateCopyright(node, ns, vorsatzDaten.Copyright);
				CreateOrdNrArt(node, ns, vorsatzDaten.OrdNrArt);

				// If Bescheid is empty, Rueckuebermittlung stays an empty element.
				var rückübermittlung = CreateRückübermittlung(node, ns);
				CreateBescheid(rückübermittlung, ns, vorsatzDaten.RueckUebermittlung.Bescheid);
			}
			catch (Exception)
			{
			}
		}
	}
}

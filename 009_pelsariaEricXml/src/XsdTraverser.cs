/*
 * Walks an XSD from a named top-level element and builds an XML instance that holds only parts the
 * event handlers supply values for. Elements named "E" plus seven characters that parse as an
 * integer are leaf fields: their value is asked for through OnQueryValue and written as a text
 * element. Elements with a name and a type are expanded by walking that type once per occurrence
 * that OnQueryOccurrencies reports, with OnBeginNode and OnEndNode around each pass. Each step
 * gathers its output in a fresh XsdContext. The parent then copies that output as it is or wraps
 * it in an element named after the schema element, so a subtree with no values yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace pelsaria.Eric.Xml
{
	public class XsdTraverser
	{
		public delegate void BeginNodeDelegate(string name);
		public delegate void EndNodeDelegate(string name);
		public delegate int QueryOccurrenciesDelegate(string name, int maxOccurrencies, string[] elements);
		public delegate string QueryValueDelegate(string name, int occurrency);
		public event BeginNodeDelegate OnBeginNode;
		public event EndNodeDelegate OnEndNode;
		public event QueryValueDelegate OnQueryValue;
		public event QueryOccurrenciesDelegate OnQueryOccurrencies;
		/// <summary>
		/// Set only while a name-collecting walk runs and restored in its finally block, so nested
		/// walks get the outer value back.
		/// </summary>
		private bool collectingNames;

		/// <summary>
		/// Returns null for a malformed XSD or when no top-level xs:element has the given name. If
		/// no value was found anywhere, the returned document has no root element.
		/// </summary>
		public XmlDocument Traverse(TextReader srXsd, string name, string ns)
		{
			XmlDocument doc = null;
			try
			{
				doc = new XmlDocument();
				doc.Load(srXsd);
				var nsmgr = CreateNamespaceManager(doc.NameTable, ns);
				var root = GetStartElement(doc, name, nsmgr);
				if (root == null)
				{
					return null;
				}

				using (var ctx = new XsdContext())
				{
					ctx.Document = new XmlDocument();
					ctx.Namespace = ns;
					ctx.NsMgr = nsmgr;
					TraverseNode(root, 0, ctx);
					// Nodes are created in ctx.Document but stay detached until they are appended
					// here.
					foreach (var node in ctx.Nodes)
					{
						ctx.Document.AppendChild(node);
					}

					return ctx.Document;
				}
			}
			catch (XmlException xe)
			{
				Trace.WriteLine(xe);
				return null;
			}
		}

		private XmlNode GetStartElement(XmlDocument doc, string name, XmlNamespaceManager nsmgr)
		{
			XmlNode root = null;
			try
			{
				// Only direct children of xs:schema are searched, so a locally declared element of
				// that name is not found.
				root = doc.SelectSingleNode(string.Format("/xs:schema/xs:element[@name='{0}']", name), nsmgr);
			}
			catch (XmlException xe)
			{
				Trace.WriteLine(xe.ToString());
			}

			return root;
		}

		#region trace functions

		private void TraceNode(XmlNode node, int level)
		{
			if (EnvSettings.TraceXsd.Level >= TraceLevel.Info && node != null)
			{
				var sb = new StringBuilder();
				for (int i = 0; i != level; i++)
				{
					sb.Append("\t");
				}

				sb.Append(node.Name);
				if (node.Attributes != null && node.Attributes.Count > 0)
				{
					for (int i = 0; i != node.Attributes.Count; i++)
					{
						var attr = node.Attributes[i];
						sb.AppendFormat(" {0}=\"{1}\"", attr.Name, attr.Value);
					}
				}

				Trace.WriteLine(sb.ToString());
			}
		}

		#endregion

		private string GetAttribute(XmlNode node, string name)
		{
			// Comments and other non-element nodes have a null Attributes collection, so they give
			// null here, as a missing attribute does.
			var attr = node.Attributes != null ? node.Attributes.GetNamedItem(name) : null;
			return attr != null ? (attr as XmlAttribute).Value : null;
		}

		/// <summary>
		/// "E0100001" passes. "E010000" fails on its length, and "E010000A" fails the integer
		/// parse.
		/// </summary>
		private bool StopCondition(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return false;
			}
			else if (!name.StartsWith("E"))
			{
				return false;
			}
			else if (name.Length != 8)
			{
				return false;
			}

			var strNumber = name.Substring(1);
			int number = 0;
			var isNumber = int.TryParse(strNumber, out number);
			if (!isNumber)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// With several subscribers, the last one's return value is used. A null or empty answer,
		/// or no handler at all, adds no node.
		/// </summary>
		private void QueryValue(string name, XsdContext context)
		{
			if (OnQueryValue != null)
			{
				var val = OnQueryValue(name, context.Occurrency);
				if (!string.IsNullOrEmpty(val))
				{
					var xmlNode = context.Document.CreateNode(XmlNodeType.Element, null, name, context.Namespace);
					var t = context.Document.CreateNode(XmlNodeType.Text, string.Empty, context.Namespace) as XmlText;
					t.Value = val;
					xmlNode.AppendChild(t);
					context.Nodes.Add(xmlNode);

					if (EnvSettings.TraceValue.Level >= TraceLevel.Info)
					{
						Trace.Write(string.Format("[{0}] -> {{{1}}} ", name, val));
						Trace.WriteLine(xmlNode.OuterXml);
					}
				}
			}
		}

		private void BeginNode(string name, string type)
		{
			if (OnBeginNode != null)
			{
				OnBeginNode(name);
			}
		}

		private int QueryOccurrencies(string name, int maxOccurrencies, string[] elements)
		{
			if (OnQueryOccurrencies != null)
			{
				return OnQueryOccurrencies(name, maxOccurrencies, elements);
			}

			return 0;
		}

		/// <summary>
		/// The occurrence's nodes are wrapped into one element named name, and that element
		/// replaces them. With no nodes the list stays empty, so an occurrence without values
		/// leaves nothing.
		/// </summary>
		private void EndNode(string name, string type, XsdContext context)
		{
			if (OnEndNode != null)
			{
				OnEndNode(name);
			}

			var node = CompactNodes(context, context.Nodes, name);
			if (node != null)
			{
				context.Nodes.Clear();
				context.Nodes.Add(node);
			}
		}

		/// <summary>
		/// Nested contexts share the output document, namespace and manager, and start from the
		/// parent's occurrence number, which a leaf's QueryValue passes to the handler.
		/// </summary>
		private void ApplyContextInfo(XsdContext childContext, XsdContext context)
		{
			childContext.Document = context.Document;
			childContext.Namespace = context.Namespace;
			childContext.NsMgr = context.NsMgr;
			childContext.Occurrency = context.Occurrency;
		}

		private XmlNode CompactNodes(XsdContext context, List<XmlNode> nodes, string name)
		{
			XmlNode node = null;
			if (nodes.Count > 0)
			{
				node = context.Document.CreateNode(XmlNodeType.Element, name, context.Namespace);

				foreach (var n in nodes)
				{
					node.AppendChild(n);
				}
				if (EnvSettings.TraceValue.Level >= TraceLevel.Info)
				{
					Trace.WriteLine(node.OuterXml);
				}
			}

			return node;
		}

		/// <summary>
		/// Copied as they are, because EndNode has already wrapped each occurrence in its own
		/// element.
		/// </summary>
		private void OnOccurrencyNodes(XsdContext occurrencyContext, XsdContext context, string name, string type)
		{
			context.Nodes.AddRange(occurrencyContext.Nodes);
		}

		/// <summary>
		/// A child's nodes are wrapped in an element called name only when this node has both a
		/// name and a type and is not a leaf. Otherwise they pass up unchanged, so xs:sequence,
		/// type definitions and elements with inline types add no level. If the child produced
		/// nothing and this context already holds more than one node, those nodes are merged under
		/// name by the same rule.
		/// </summary>
		private void OnChildNodes(XsdContext childContext, XsdContext context, string name, string type)
		{
			if (childContext.Nodes.Count > 0)
			{
				if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(type) && !StopCondition(name))
				{
					var node = CompactNodes(context, childContext.Nodes, name);
					if (node != null)
					{
						context.Nodes.Add(node);
					}
				}
				else
				{
					context.Nodes.AddRange(childContext.Nodes);
				}
			}
			else
			{
				if (context.Nodes.Count > 1)
				{
					if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(type) && !StopCondition(name))
					{
						var node = CompactNodes(context, context.Nodes, name);

						if (node != null)
						{
							context.Nodes.Clear();
							context.Nodes.Add(node);
						}
					}
				}
			}
		}

		/// <summary>
		/// A missing or non-integer maxOccurs, such as "unbounded", parses as 0, so null is
		/// returned. Only a number above 1 starts the collecting walk.
		/// </summary>
		private string[] GetSubelementListForMaxOccurrencies(string type, XmlNode node, XsdContext context, out int maxOccurrencies)
		{
			var strVal = GetAttribute(node, "maxOccurs");
			maxOccurrencies = 0;
			int.TryParse(strVal, out maxOccurrencies);

			string[] subelements = null;
			if (maxOccurrencies > 1)
			{
				var params1 = new XsdChildElements();
				// The real handlers are set aside for this walk, which runs on its own context;
				// enclosing collectors still receive the names.
				var queryValue = OnQueryValue;
				var beginNode = OnBeginNode;
				var endNode = OnEndNode;
				var queryOccurrencies = OnQueryOccurrencies;
				var wasCollecting = collectingNames;
				OnQueryValue = wasCollecting ? queryValue : null;
				OnQueryValue += params1.OnQueryValue;
				OnBeginNode = null;
				OnEndNode = null;
				// With no occurrence handler, every repeat count is 0 during collection, so each
				// nested type is walked once. Begin and end handlers do not see this walk.
				OnQueryOccurrencies = null;
				collectingNames = true;
				try
				{
					using (var collectContext = new XsdContext())
					{
						ApplyContextInfo(collectContext, context);
						TraverseType(node.OwnerDocument, type, 0, collectContext);
					}
				}
				finally
				{
					OnQueryValue = queryValue;
					OnBeginNode = beginNode;
					OnEndNode = endNode;
					OnQueryOccurrencies = queryOccurrencies;
					collectingNames = wasCollecting;
				}
				// The list may hold a name more than once.
				subelements = params1.Elements.ToArray();
			}
			return subelements;
		}

		/// <summary>
		/// Each schema child gets its own context, so OnChildNodes can judge its output before it
		/// joins this one.
		/// </summary>
		private void TraverseChildren(XmlNode node, string name, string type, int level, XsdContext context)
		{
			foreach (XmlNode child in node.ChildNodes)
			{
				using (var occurrencyChildContext = new XsdContext())
				{
					ApplyContextInfo(occurrencyChildContext, context);
					TraverseNode(child, level + 1, occurrencyChildContext);
					OnChildNodes(occurrencyChildContext, context, name, type);
				}
			}
		}

		/// <summary>
		/// Only typed elements are expanded. A count of 0 is raised to 1. A count of 3 walks the
		/// type with occurrences 1, 2 and 3 and appends up to three elements named name, in that
		/// order.
		/// </summary>
		private void FillSiblings(XmlNode node, string name, string type, int level, XsdContext context, int maxOccurrencies, string[] subelements)
		{
			if (!string.IsNullOrEmpty(type))
			{
				var xrm = QueryOccurrencies(name, maxOccurrencies, subelements);
				if (xrm == 0)
				{
					xrm = 1;
				}

				List<XmlNode> nodes = new List<XmlNode>();

				// Counting restarts at 1 for this element. Leaves inside read this number, not an
				// enclosing element's.
				context.Occurrency = 1;
				while (context.Occurrency <= xrm)
				{
					using (var occurrencyChildContext = new XsdContext())
					{
						ApplyContextInfo(occurrencyChildContext, context);
						BeginNode(name, type);
						TraverseType(node.OwnerDocument, type, level + 1, occurrencyChildContext);
						EndNode(name, type, occurrencyChildContext);
						nodes.AddRange(occurrencyChildContext.Nodes);
						OnOccurrencyNodes(occurrencyChildContext, context, name, type);
					}

					context.Occurrency++;
				}
			}
		}

		private void TraverseNode(XmlNode node, int level, XsdContext context)
		{
			TraceNode(node, level);

			var name = GetAttribute(node, "name");
			var type = GetAttribute(node, "type");

			int maxOccurrencies = 0;
			var subelements = GetSubelementListForMaxOccurrencies(type, node, context, out maxOccurrencies);

			// A leaf ends the descent: its children and its type are never walked.
			if (StopCondition(name))
			{
				QueryValue(name, context);
				return;
			}

			TraverseChildren(node, name, type, level, context);

			FillSiblings(node, name, type, level, context, maxOccurrencies, subelements);
		}

		/// <summary>
		/// A complexType is preferred over a simpleType of the same name, searched across the whole
		/// schema. The type node has a name but no type, so its content passes up unwrapped.
		/// </summary>
		private void TraverseType(XmlDocument doc, string type, int level, XsdContext context)
		{
			try
			{
				var complexType = doc.SelectSingleNode(string.Format("//xs:complexType[@name='{0}']", type), context.NsMgr);
				if (complexType != null)
				{
					TraverseNode(complexType, level, context);
				}
				else
				{
					var simpleType = doc.SelectSingleNode(string.Format("//xs:simpleType[@name='{0}']", type), context.NsMgr);
					// An unknown type gives a null node, which is skipped.
					if (simpleType != null)
					{
						TraverseNode(simpleType, level, context);
					}
				}
			}
			catch (XmlException xe)
			{
				Trace.WriteLine(xe.ToString());
			}
		}

		private XmlNamespaceManager CreateNamespaceManager(XmlNameTable nt, string ns)
		{
			var nsMgr = new XmlNamespaceManager(nt);
			nsMgr.AddNamespace(string.Empty, ns);
			nsMgr.AddNamespace("exml", ns);
			// The xs prefix serves the schema XPath queries above.
			nsMgr.AddNamespace("xs", "http://www.w3.org/2001/XMLSchema");
			return nsMgr;
		}
	}
}

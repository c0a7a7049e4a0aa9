/*
 * Per-step state for XsdTraverser: the output nodes gathered at one level, the shared output
 * document, the namespace and its manager, and the occurrence number, which starts at 1.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace pelsaria.Eric.Xml
{
	class XsdContext : IDisposable
	{
		public List<XmlNode> Nodes { get; private set; }
		public XmlDocument Document { get; set; }
		public string Namespace { get; set; }
		public XmlNamespaceManager NsMgr { get; set; }
		public int Occurrency { get; set; }

		public XsdContext()
		{
			Nodes = new List<XmlNode>();
			Occurrency = 1;
		}

		/// <summary>
		/// Clears only this context's list. Nodes already copied to a parent list stay there.
		/// </summary>
		public virtual void Dispose()
		{
			Document = null;
			Nodes.Clear();
		}
	}
}

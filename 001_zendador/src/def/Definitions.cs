/*
 * Reads a definition XML file into a list of typed widget definitions and looks one up by fibu_id.
 * LoadXml clears the list, then walks the children of the top-level element named root. For each
 * child it picks the definition class whose type name equals the element name, lets that object
 * fill itself from the node, and appends it in document order. GetByFibuID then scans that list.
 */
using System;
using zendador.Controls;

namespace zendador.def
{
    class Definitions
    {
        /// <summary>
        /// Untyped list; GetByFibuID casts each entry to VALRITOXmlDefinition, so anything else
        /// added here makes it throw InvalidCastException.
        /// </summary>
        public System.Collections.ArrayList defs = new System.Collections.ArrayList();
        public void LoadXml(String path)
        {
	        // Cleared first, so a reload replaces rather than appends; if the load throws later,
	        // the list keeps only what was read so far.
	        defs.Clear();
	        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
	        doc.Load(path);

	        foreach (System.Xml.XmlNode node in doc.ChildNodes)
            {
                // Only top-level nodes named root are read, so the XML declaration is skipped, and
                // a file with any other root element yields an empty list.
                if (node.NodeType != System.Xml.XmlNodeType.Comment && node.Name.CompareTo("root") == 0)
                {
                    foreach (System.Xml.XmlNode childnode in node.ChildNodes)
                    {
                        if (childnode.NodeType != System.Xml.XmlNodeType.Comment)
                        {
                            // The element name must equal the class's simple type name, e.g.
                            // <VALRITOKalender> creates a VALRITOKalender; renaming a class breaks
                            // existing files.
                            if (childnode.Name.CompareTo(typeof(VALRITOKalender).Name) == 0)
                            {
                                defs.Add(new VALRITOKalender().LoadXml(doc, childnode));
                            }
                            else if (childnode.Name.CompareTo(typeof(VALRITONotizblock).Name) == 0)
                            {
                                defs.Add(new VALRITONotizblock().LoadXml(doc, childnode));
                            }
                            else if (childnode.Name.CompareTo(typeof(VALRITOTable).Name) == 0)
                            {
                                defs.Add(new VALRITOTable().LoadXml(doc, childnode));
                            }
                            else if (childnode.Name.CompareTo(typeof(VALRITOTop10).Name) == 0)
                            {
                                defs.Add(new VALRITOTop10().LoadXml(doc, childnode));
                            }
                            else if (childnode.Name.CompareTo(typeof(VALRITOBrowser).Name) == 0)
                            {
                                defs.Add(new VALRITOBrowser().LoadXml(doc, childnode));
                            }
                            else if (childnode.Name.CompareTo(typeof(VALRITOExplorer).Name) == 0)
                            {
                                defs.Add(new VALRITOExplorer().LoadXml(doc, childnode));
                            }
                            else if (childnode.Name.CompareTo(typeof(VALRITOSchwellwerte).Name) == 0)
                            {
                                defs.Add(new VALRITOSchwellwerte().LoadXml(doc, childnode));
                            }
                            else if (childnode.Name.CompareTo(typeof(VALRITOAmpelKnr).Name) == 0)
                            {
                                defs.Add(new VALRITOAmpelKnr().LoadXml(doc, childnode));
                            }
                            else if (childnode.Name.CompareTo(typeof(VALRITOExternTable).Name) == 0)
                            {
                                defs.Add(new VALRITOExternTable().LoadXml(doc, childnode));
                            }
                            else if (childnode.Name.CompareTo(typeof(VALRITOExternAmpeln).Name) == 0)
                            {
                                defs.Add(new VALRITOExternAmpeln().LoadXml(doc, childnode));
                            }
                            else
                            {
                                // Any other non-comment child, such as stray text under root,
                                // aborts the whole load.
                                throw new Exception("Unzulässiger Knoten in der Definition");
                            }
                        }
                    }
                }
            }
        }

        public void SaveXml(string path)
        {
        }

        public VALRITOXmlDefinition GetByFibuID(Int32 fibu_id)
	    {
		    // Returns the first match in file order, or null; asking for -1 finds the first
		    // definition whose fibu_id kept its default.
		    foreach (VALRITOXmlDefinition def in defs)
		    {
                if (def.fibu_id == fibu_id)
                {
                    return def;
                }
            }
            return null;
        }
    }
}

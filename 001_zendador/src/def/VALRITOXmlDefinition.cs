/*
 * Base of the widget definitions. LoadXml and SaveXml hand the whole object to @global's
 * reflected-object helpers and return it for chaining. fibu_id and valrito_id start at -1 and name
 * starts empty.
 */
using System;

namespace zendador.def
{
    public class VALRITOXmlDefinition
    {
        //class member
        public Int32 fibu_id = -1;
        public Int32 valrito_id = -1;
        public String name = String.Empty;
        public Boolean show_last_refresh;
        public Boolean auto_refresh;

        public VALRITOXmlDefinition SaveXml(System.Xml.XmlDocument doc, System.Xml.XmlElement node)
        {
	        @global.SaveXmlReflectedObject(doc, node, this);
	        return this;
        }

        public VALRITOXmlDefinition LoadXml(System.Xml.XmlDocument doc, System.Xml.XmlNode node)
        {
	        @global.LoadXmlReflectedObject(doc, node, this);
	        return this;
        }
    }
}

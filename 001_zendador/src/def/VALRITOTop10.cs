using System;

namespace zendador.def
{
    public class VALRITOTop10 : VALRITOXmlDefinition
    {
        /// <summary>
        /// Top-list widget definition; element name must match "VALRITOTop10".
        /// </summary>
        public Int32 darstellung;
	    public bool ampel;
	    public bool trend;
	    public bool auswahlliste;
    }
}

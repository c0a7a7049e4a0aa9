/*
 * Table widget definition with four extra public fields, left null or zero until loaded.
 */
using System;

namespace zendador.def
{
    public class VALRITOTable : VALRITOXmlDefinition
    {
	    public String diagramm_data_zuordnung;
	    public Int32 valid_diagramm_types;
	    public String columnformat;
	    public String input_boxes;
    }
}

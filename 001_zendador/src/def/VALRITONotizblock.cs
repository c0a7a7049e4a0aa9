namespace zendador.def
{
    /// <summary>
    /// Notes widget definition; the XML element name must be "VALRITONotizblock".
    /// </summary>
    public class VALRITONotizblock : VALRITOXmlDefinition
    {
    }
}

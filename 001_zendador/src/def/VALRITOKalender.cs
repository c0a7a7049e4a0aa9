namespace zendador.def
{
    /// <summary>
    /// Calendar widget definition; the XML element name must be "VALRITOKalender".
    /// </summary>
    public class VALRITOKalender : VALRITOXmlDefinition
    {
    }
}

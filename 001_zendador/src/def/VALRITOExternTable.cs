namespace zendador.def
{
    /// <summary>
    /// The XML element name must match "VALRITOExternTable".
    /// </summary>
    public class VALRITOExternTable : VALRITOXmlDefinition
    {
    }
}

namespace zendador.def
{
    /// <summary>
    /// The XML element name must match "VALRITOExternAmpeln".
    /// </summary>
    public class VALRITOExternAmpeln : VALRITOXmlDefinition
    {
    }
}

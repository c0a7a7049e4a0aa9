namespace zendador.def
{
    /// <summary>
    /// Traffic-light definition; element name must be "VALRITOAmpelKnr".
    /// </summary>
    public class VALRITOAmpelKnr : VALRITOXmlDefinition
    {
    }
}

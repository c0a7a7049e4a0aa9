namespace zendador.def
{
    /// <summary>
    /// Threshold definition; element name must be "VALRITOSchwellwerte".
    /// </summary>
    public class VALRITOSchwellwerte : VALRITOXmlDefinition
    {
    }
}

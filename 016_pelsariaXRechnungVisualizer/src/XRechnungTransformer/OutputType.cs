/*
 * Declares the output formats a transformation can produce; only Pdf exists.
 */
namespace pelsaria.XRechnungTransformer
{
    public enum OutputType
    {
        Pdf
    }
}

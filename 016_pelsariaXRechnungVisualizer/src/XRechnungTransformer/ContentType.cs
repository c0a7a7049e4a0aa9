/*
 * Names the document kind a transformer handles: invoice or credit note.
 */
namespace pelsaria.XRechnungTransformer
{
    public enum ContentType
    {
        Invoice,
        CreditNote
    }
}

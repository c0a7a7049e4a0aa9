namespace pelsaria.XRechnungTransformer
{
    /// <summary>
    /// Writes a UBL credit note (XRechnung) as PDF, laid out like the invoice.
    /// </summary>
    public class CreditNotePdfTransformer : InvoicePdfTransformer
    {
        public override ContentType ContentType { get { return ContentType.CreditNote; } }
        protected override string DocumentName { get { return "CreditNote"; } }
        protected override string QuantityName { get { return "CreditedQuantity"; } }
        protected override string Title { get { return "Gutschrift"; } }
    }
}

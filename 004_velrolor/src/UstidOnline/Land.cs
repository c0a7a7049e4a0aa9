namespace velrolor.UstidOnline
{
    /// <summary>
    /// Country of the own company; it chooses the service that checks the VAT ID.
    /// </summary>
    public enum Land
    {
        Deutschland,
        Oesterreich,
        Schweiz
    }
}

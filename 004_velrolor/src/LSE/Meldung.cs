namespace velrolor.LSE
{
    /// <summary>
    /// Kind of the filed list. The host passes it as a number; only the first letter of the
    /// member's name goes to the portal (header "status").
    /// </summary>
    public enum Meldung
    {
        Erstmeldung,
        Korrekturmeldung
    }
}

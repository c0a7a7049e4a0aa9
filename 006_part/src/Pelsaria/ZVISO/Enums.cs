namespace Pelsaria.ZVISO.Global.Enums
{
    /// <summary>
    /// SEPA message format of a payment file.
    /// </summary>
    public enum Format
    {
        pain_001_001_03,
        pain_008_001_02
    }

    /// <summary>
    /// Kind of payment block: credit transfer or direct debit.
    /// </summary>
    public enum Art
    {
        Ueberweisung,
        Lastschrift
    }

    /// <summary>
    /// Charge bearer, as the ISO 20022 codes.
    /// </summary>
    public enum ChrgBr
    {
        SLEV,
        SHAR,
        DEBT,
        CRED
    }
}

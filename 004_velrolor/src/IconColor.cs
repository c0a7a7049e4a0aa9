namespace velrolor
{
    /// <summary>
    /// Icon colours as the host sends them (same values as zendador.IconColor).
    /// </summary>
    public enum IconColor
    {
        Blue = 25601,
        Green = 25600,
        Orange = 25602,
        Yellow = 25603,
        Traditional = 25604,
        White = 25605,
        Unchanged = -1,
        Count = 6
    }
}

/*
 * Holds one Format and reports, through Find, whether another equals it.
 */
using Pelsaria.ZVISO.Global.Enums;

public class FindFmt
{
    Format fmt;
    public FindFmt(Format fmt)
    {
        this.fmt = fmt;
    }
    public bool Find(Format test)
    {
        return this.fmt == test;
    }
}

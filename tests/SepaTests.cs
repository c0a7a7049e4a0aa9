/*
 * Checks the two predicate objects the code passes to List.Find and List.FindIndex. FindPmt takes
 * six values and returns a payment block only when its kind, execution date, charge bearer,
 * account IBAN, agent BIC and id all match. FindFmt picks a format out of a list. Block builds the
 * payment blocks that the lookups search.
 */
using System;
using System.Collections.Generic;
using Pelsaria.ZVISO;
using Pelsaria.ZVISO.Global.Enums;
using Xunit;

public class SepaTests
{
    /// <summary>
    /// Date, charge bearer and BIC are the same in every block, so the test's blocks differ only in
    /// id, kind and IBAN.
    /// </summary>
    private static PmtInf Block(string id, Art art, string iban)
    {
        var block = new PmtInf { PmtInfId = id, Art = art, ReqdExctnDt = new DateTime(2024, 5, 2), ChrgBr = ChrgBr.SLEV };
        block.Account.IBAN = iban;
        block.Agent.BIC = "BKAUATWW";
        return block;
    }

    [Fact]
    public void FindPmtMatchesAllSixValuesAndFindFmtTheFormat()
    {
        var blocks = new List<PmtInf>
        {
            Block("PMT-1", Art.Ueberweisung, "AT611904300234573201"),
            Block("PMT-2", Art.Lastschrift, "AT611904300234573201"),
            Block("PMT-3", Art.Ueberweisung, "AT483200000012345864"),
        };
        var date = new DateTime(2024, 5, 2);

        Assert.Same(blocks[2], blocks.Find(new FindPmt(Art.Ueberweisung, date, ChrgBr.SLEV, "AT483200000012345864", "BKAUATWW", "PMT-3").Find));
        // From here on, each Null assert moves one of PMT-3's six values. The last assert passes
        // PMT-1, whose kind and IBAN do not fit the other values asked for, so no block matches.
        Assert.Null(blocks.Find(new FindPmt(Art.Lastschrift, date, ChrgBr.SLEV, "AT483200000012345864", "BKAUATWW", "PMT-3").Find));
        Assert.Null(blocks.Find(new FindPmt(Art.Ueberweisung, date.AddDays(1), ChrgBr.SLEV, "AT483200000012345864", "BKAUATWW", "PMT-3").Find));
        Assert.Null(blocks.Find(new FindPmt(Art.Ueberweisung, date, ChrgBr.SHAR, "AT483200000012345864", "BKAUATWW", "PMT-3").Find));
        Assert.Null(blocks.Find(new FindPmt(Art.Ueberweisung, date, ChrgBr.SLEV, "AT611904300234573201", "BKAUATWW", "PMT-3").Find));
        Assert.Null(blocks.Find(new FindPmt(Art.Ueberweisung, date, ChrgBr.SLEV, "AT483200000012345864", "GIBAATWW", "PMT-3").Find));
        Assert.Null(blocks.Find(new FindPmt(Art.Ueberweisung, date, ChrgBr.SLEV, "AT483200000012345864", "BKAUATWW", "PMT-1").Find));

        var formats = new List<Format> { Format.pain_001_001_03, Format.pain_008_001_02 };
        Assert.Equal(1, formats.FindIndex(new FindFmt(Format.pain_008_001_02).Find));
    }
}

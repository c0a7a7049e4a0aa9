/*
 * Copies amounts from a native array of fixed-size records into the nested amount nodes of a
 * saldenliste object, as one method of the partial class Module1. Each record is addressed by raw
 * byte arithmetic: a zero-terminated tag at its start and an 8-byte OLE Automation currency value
 * at byte offset 41. The tag is compared against a fixed set of literal names, and a match writes
 * the decimal amount into the betrag of exactly one node under sl.GuV or sl.Bilanzmerkmale.
 * Records are processed strictly in array order, and the caller must supply cnt records of 133
 * bytes each starting at daten.
 */
using System;

internal partial class Module1
{
  // Übertrage die Daten aus dem übergebenen Bilanzstrukturarray "daten" in die Saldenliste
  internal static unsafe void ImportAmounts(velrolor.LSE.v202203.saldenliste sl, netwr.LSE.Data* daten, uint cnt)
  {
    // Holds the current record's amount; it is computed once per record before any tag test, so
    // even records whose tag matches nothing have their currency field read.
    decimal wValue;
    // Holds the current record's tag for the whole chain of comparisons; nothing in the loop body
    // changes it or wValue, so the order of the tests below does not affect the result.
    string strTag;

    // This guard is required because the loop below is a do-while: with cnt equal to 0 the body
    // would run for i = 0, the increment would make i 1, and the test i != 0 would keep the loop
    // going until the uint wrapped around, reading far past the array. With the guard, an empty
    // input leaves sl untouched.
    if (0 != cnt)
    {
      // Zero-based record index; it runs from 0 to cnt - 1 and also drives the byte offset of each
      // record.
      uint i = 0;

      // The body runs first and the exit test follows the increment, so exactly cnt records are
      // visited once the guard above has excluded cnt = 0.
      do
      {
        // The record address is computed in bytes and not by pointer arithmetic on
        // netwr.LSE.Data*, so the stride is always 133 bytes whatever the size of that struct
        // type. Example: for i = 2 the record starts 266 bytes after daten, and its amount field
        // then starts at byte 266 + 41 = 307.
        netwr.LSE.Data* pdatum = (netwr.LSE.Data*)((byte*)daten + i * 133u);

        // Reads the Int64 at offset 0x29 (41) inside the record as a raw OLE Automation currency
        // value, which is a fixed-point integer scaled by 10000. decimal.FromOACurrency divides by
        // that scale, so a stored 12345678 becomes 1234.5678m and a stored -50000 becomes -5m. No
        // range check is needed because every Int64 value converts to a decimal.
        wValue = decimal.FromOACurrency(*(Int64*)((byte*)pdatum + 0x29));
        // Builds the tag from the bytes at the very start of the record up to the first zero byte,
        // so the tag field has to be zero-terminated; without a terminator the constructor keeps
        // reading into the following bytes of the record and beyond.
        strTag = new string((sbyte*)pdatum);

        // String.Compare(string, string) is case-sensitive and uses the current culture, returning
        // 0 only on a whole-string match: "umsatz" does not match here, and "UMSATZ1" does not
        // match either. The tests are separate ifs rather than an else-if chain, so every test
        // runs for every record. A tag that matches no test is skipped silently, and when two
        // records carry the same tag the later one's amount overwrites the earlier one.
        if (String.Compare("UMSATZ", strTag) == 0) { sl.GuV.UMSATZ.betrag = wValue; }
       
        // The children of UMSATZ are written independently of their parent: this code never sums
        // children into UMSATZ.betrag, so the parent holds only what its own "UMSATZ" record
        // supplies. If that record is missing, the parent keeps whatever value it had before.
        if (String.Compare("ELAND", strTag) == 0) { sl.GuV.UMSATZ.ELAND.betrag = wValue; }
       
        if (String.Compare("EBERG", strTag) == 0) { sl.GuV.UMSATZ.EBERG.betrag = wValue; }
       
        if (String.Compare("EPROD", strTag) == 0) { sl.GuV.UMSATZ.EPROD.betrag = wValue; }
       
        if (String.Compare("EENERGIE", strTag) == 0) { sl.GuV.UMSATZ.EENERGIE.betrag = wValue; }
       
        if (String.Compare("EWASSER", strTag) == 0) { sl.GuV.UMSATZ.EWASSER.betrag = wValue; }
       
        if (String.Compare("ELOHN", strTag) == 0) { sl.GuV.UMSATZ.ELOHN.betrag = wValue; }
       
        if (String.Compare("EHBAU", strTag) == 0) { sl.GuV.UMSATZ.EHBAU.betrag = wValue; }
       
        if (String.Compare("ETBAU", strTag) == 0) { sl.GuV.UMSATZ.ETBAU.betrag = wValue; }
       
        if (String.Compare("EBAUNE", strTag) == 0) { sl.GuV.UMSATZ.EBAUNE.betrag = wValue; }
       
        if (String.Compare("EUNTER", strTag) == 0) { sl.GuV.UMSATZ.EUNTER.betrag = wValue; }
       
        if (String.Compare("EGH", strTag) == 0) { sl.GuV.UMSATZ.EGH.betrag = wValue; }
       
        if (String.Compare("EEH", strTag) == 0) { sl.GuV.UMSATZ.EEH.betrag = wValue; }
       
        if (String.Compare("EPROV", strTag) == 0) { sl.GuV.UMSATZ.EPROV.betrag = wValue; }
       
        if (String.Compare("EREP", strTag) == 0) { sl.GuV.UMSATZ.EREP.betrag = wValue; }
       
        if (String.Compare("EVERKEHR", strTag) == 0) { sl.GuV.UMSATZ.EVERKEHR.betrag = wValue; }
       
        if (String.Compare("EBEHERB", strTag) == 0) { sl.GuV.UMSATZ.EBEHERB.betrag = wValue; }
       
        if (String.Compare("EGASTRO", strTag) == 0) { sl.GuV.UMSATZ.EGASTRO.betrag = wValue; }
       
        if (String.Compare("EIKT", strTag) == 0) { sl.GuV.UMSATZ.EIKT.betrag = wValue; }
       
        if (String.Compare("EFINANZ", strTag) == 0) { sl.GuV.UMSATZ.EFINANZ.betrag = wValue; }
       
        if (String.Compare("EVERMIET", strTag) == 0) { sl.GuV.UMSATZ.EVERMIET.betrag = wValue; }
       
        if (String.Compare("EGRUND", strTag) == 0) { sl.GuV.UMSATZ.EGRUND.betrag = wValue; }
       
        if (String.Compare("EFREIB", strTag) == 0) { sl.GuV.UMSATZ.EFREIB.betrag = wValue; }
       
        if (String.Compare("ESOWIDL", strTag) == 0) { sl.GuV.UMSATZ.ESOWIDL.betrag = wValue; }
       
        if (String.Compare("EERZIEH", strTag) == 0) { sl.GuV.UMSATZ.EERZIEH.betrag = wValue; }
       
        if (String.Compare("EGESUND", strTag) == 0) { sl.GuV.UMSATZ.EGESUND.betrag = wValue; }
       
        if (String.Compare("EKUNST", strTag) == 0) { sl.GuV.UMSATZ.EKUNST.betrag = wValue; }
       
        if (String.Compare("EPERSDL", strTag) == 0) { sl.GuV.UMSATZ.EPERSDL.betrag = wValue; }
       
        if (String.Compare("EINTERN", strTag) == 0) { sl.GuV.UMSATZ.EINTERN.betrag = wValue; }
       
        if (String.Compare("ESONSTGV1", strTag) == 0) { sl.GuV.UMSATZ.ESONSTGV1.betrag = wValue; }
       
        // These tags write nodes that sit directly under sl.GuV and are not children of UMSATZ.
        // The nesting in each assignment path therefore follows the target structure and not the
        // order of the tests.
        if (String.Compare("LBESTAND", strTag) == 0) { sl.GuV.LBESTAND.betrag = wValue; }
       
        if (String.Compare("EEIGEN", strTag) == 0) { sl.GuV.EEIGEN.betrag = wValue; }
       
        if (String.Compare("ESONSTGV4", strTag) == 0) { sl.GuV.ESONSTGV4.betrag = wValue; }
       
        // These four tags fill children of ESONSTGV4, whose own value comes only from the
        // "ESONSTGV4" record tested just above.
        if (String.Compare("EGEBRSA", strTag) == 0) { sl.GuV.ESONSTGV4.EGEBRSA.betrag = wValue; }
       
        if (String.Compare("ERUECKST", strTag) == 0) { sl.GuV.ESONSTGV4.ERUECKST.betrag = wValue; }
       
        if (String.Compare("EUEBRIG", strTag) == 0) { sl.GuV.ESONSTGV4.EUEBRIG.betrag = wValue; }
       
        if (String.Compare("ESUBV", strTag) == 0) { sl.GuV.ESONSTGV4.ESUBV.betrag = wValue; }
       
        if (String.Compare("ESONSTSP", strTag) == 0) { sl.GuV.ESONSTGV4.ESONSTSP.betrag = wValue; }
       
        // The AMGV5a and ABEZLGV5b groups follow the same pattern: one tag writes the group node
        // itself, and separate tags write each child.
        if (String.Compare("AMGV5a", strTag) == 0) { sl.GuV.AMGV5a.betrag = wValue; }

        if (String.Compare("AHW", strTag) == 0) { sl.GuV.AMGV5a.AHW.betrag = wValue; }
       
        if (String.Compare("ABRENN1", strTag) == 0) { sl.GuV.AMGV5a.ABRENN1.betrag = wValue; }
       
        if (String.Compare("AMATEINS", strTag) == 0) { sl.GuV.AMGV5a.AMATEINS.betrag = wValue; }
       
        if (String.Compare("AINTERN1", strTag) == 0) { sl.GuV.AMGV5a.AINTERN1.betrag = wValue; }
       
        if (String.Compare("AMSONSTP", strTag) == 0) { sl.GuV.AMGV5a.AMSONSTP.betrag = wValue; }
       
        // A numeric suffix in a tag decides its branch: "AREP1" and "AMIETGE1" land under
        // ABEZLGV5b, while "AREP2" and "AMIETGE2" further down land under ASONSTBET.
        if (String.Compare("ABEZLGV5b", strTag) == 0) { sl.GuV.ABEZLGV5b.betrag = wValue; }

        if (String.Compare("AUNTER", strTag) == 0) { sl.GuV.ABEZLGV5b.AUNTER.betrag = wValue; }
       
        if (String.Compare("ALOHN", strTag) == 0) { sl.GuV.ABEZLGV5b.ALOHN.betrag = wValue; }
       
        if (String.Compare("AREP1", strTag) == 0) { sl.GuV.ABEZLGV5b.AREP1.betrag = wValue; }
       
        if (String.Compare("AMIETGE1", strTag) == 0) { sl.GuV.ABEZLGV5b.AMIETGE1.betrag = wValue; }
       
        if (String.Compare("AMIETMA1", strTag) == 0) { sl.GuV.ABEZLGV5b.AMIETMA1.betrag = wValue; }
       
        if (String.Compare("AFREMDAK1", strTag) == 0) { sl.GuV.ABEZLGV5b.AFREMDAK1.betrag = wValue; }
       
        if (String.Compare("ADL", strTag) == 0) { sl.GuV.ABEZLGV5b.ADL.betrag = wValue; }
       
        if (String.Compare("AINTERN2", strTag) == 0) { sl.GuV.ABEZLGV5b.AINTERN2.betrag = wValue; }
       
        if (String.Compare("ABEZLSP", strTag) == 0) { sl.GuV.ABEZLGV5b.ABEZLSP.betrag = wValue; }
       
        // PPERSA is the deepest GuV branch in this mapping. For example, "PLOHNSP" writes
        // sl.GuV.PPERSA.PLUG.PLOHN.PLOHNSP, three levels below PPERSA. Every level along that path
        // has its own tag, so the input has to supply each level separately.
        if (String.Compare("PPERSA", strTag) == 0) { sl.GuV.PPERSA.betrag = wValue; }

        if (String.Compare("PLUG", strTag) == 0) { sl.GuV.PPERSA.PLUG.betrag = wValue; }

        if (String.Compare("PLOHN", strTag) == 0) { sl.GuV.PPERSA.PLUG.PLOHN.betrag = wValue; }

        if (String.Compare("PLOHNSP", strTag) == 0) { sl.GuV.PPERSA.PLUG.PLOHN.PLOHNSP.betrag = wValue; }

        if (String.Compare("PGEHALT", strTag) == 0) { sl.GuV.PPERSA.PLUG.PGEHALT.betrag = wValue; }

        if (String.Compare("PGEHALTSP", strTag) == 0) { sl.GuV.PPERSA.PLUG.PGEHALT.PGEHALTSP.betrag = wValue; }

        if (String.Compare("PLEHRLEINK", strTag) == 0) { sl.GuV.PPERSA.PLUG.PLEHRLEINK.betrag = wValue; }

        if (String.Compare("PLEHRLEINKSP", strTag) == 0) { sl.GuV.PPERSA.PLUG.PLEHRLEINK.PLEHRLEINKSP.betrag = wValue; }

        // PSOZGES is a sibling of PLUG under PPERSA, and its children are written through the
        // PSOZGES path.
        if (String.Compare("PSOZGES", strTag) == 0) { sl.GuV.PPERSA.PSOZGES.betrag = wValue; }

        if (String.Compare("PSOZGESSP", strTag) == 0) { sl.GuV.PPERSA.PSOZGES.PSOZGESSP.betrag = wValue; }

        if (String.Compare("PABF", strTag) == 0) { sl.GuV.PPERSA.PSOZGES.PABF.betrag = wValue; }

        if (String.Compare("PSOZIAL1", strTag) == 0) { sl.GuV.PPERSA.PSOZGES.PSOZIAL1.betrag = wValue; }

        if (String.Compare("PSOZIAL2", strTag) == 0) { sl.GuV.PPERSA.PSOZGES.PSOZIAL2.betrag = wValue; }

        if (String.Compare("PSONST1", strTag) == 0) { sl.GuV.PPERSA.PSOZGES.PSONST1.betrag = wValue; }

        if (String.Compare("PSONST2", strTag) == 0) { sl.GuV.PPERSA.PSOZGES.PSONST2.betrag = wValue; }

        // The depreciation group AABSCHRGES takes its three children by tag, again with no totals
        // computed here.
        if (String.Compare("AABSCHRGES", strTag) == 0) { sl.GuV.AABSCHRGES.betrag = wValue; }

        if (String.Compare("AABSCHR", strTag) == 0) { sl.GuV.AABSCHRGES.AABSCHR.betrag = wValue; }

        if (String.Compare("AABSCHRUML", strTag) == 0) { sl.GuV.AABSCHRGES.AABSCHRUML.betrag = wValue; }

        if (String.Compare("AABSCHRGESSP", strTag) == 0) { sl.GuV.AABSCHRGES.AABSCHRGESSP.betrag = wValue; }

        // ASONSTBET collects tags with numeric suffixes that also appear in other groups, such as
        // "ABRENN2", "AREP2", "AFREMDAK2" and "AINTERN3". Only the exact suffixed tag reaches this
        // branch.
        if (String.Compare("ASONSTBET", strTag) == 0) { sl.GuV.ASONSTBET.betrag = wValue; }

        if (String.Compare("ASTEU", strTag) == 0) { sl.GuV.ASONSTBET.ASTEU.betrag = wValue; }

        if (String.Compare("ABRENN2", strTag) == 0) { sl.GuV.ASONSTBET.ABRENN2.betrag = wValue; }

        if (String.Compare("AREP2", strTag) == 0) { sl.GuV.ASONSTBET.AREP2.betrag = wValue; }

        if (String.Compare("AFRACHT", strTag) == 0) { sl.GuV.ASONSTBET.AFRACHT.betrag = wValue; }

        if (String.Compare("AFREMDAK2", strTag) == 0) { sl.GuV.ASONSTBET.AFREMDAK2.betrag = wValue; }

        if (String.Compare("AMIETGE2", strTag) == 0) { sl.GuV.ASONSTBET.AMIETGE2.betrag = wValue; }

        if (String.Compare("AMIETMA2", strTag) == 0) { sl.GuV.ASONSTBET.AMIETMA2.betrag = wValue; }

        if (String.Compare("ASONST", strTag) == 0) { sl.GuV.ASONSTBET.ASONST.betrag = wValue; }

        if (String.Compare("AINTERN3", strTag) == 0) { sl.GuV.ASONSTBET.AINTERN3.betrag = wValue; }

        if (String.Compare("ASONSTSP", strTag) == 0) { sl.GuV.ASONSTBET.ASONSTSP.betrag = wValue; }

        // From here down the GuV nodes are mostly single level, each with at most one child such
        // as EBETEILVERB or EZINSVERB.
        if (String.Compare("SBETRE", strTag) == 0) { sl.GuV.SBETRE.betrag = wValue; }

        if (String.Compare("EBETEIL", strTag) == 0) { sl.GuV.EBETEIL.betrag = wValue; }

        if (String.Compare("EBETEILVERB", strTag) == 0) { sl.GuV.EBETEIL.EBETEILVERB.betrag = wValue; }

        if (String.Compare("EZINS1", strTag) == 0) { sl.GuV.EZINS1.betrag = wValue; }

        if (String.Compare("EZINSVERB", strTag) == 0) { sl.GuV.EZINS1.EZINSVERB.betrag = wValue; }

        if (String.Compare("EZINS2", strTag) == 0) { sl.GuV.EZINS2.betrag = wValue; }

        if (String.Compare("ESONSTVERB", strTag) == 0) { sl.GuV.EZINS2.ESONSTVERB.betrag = wValue; }

        if (String.Compare("EZUSCHR", strTag) == 0) { sl.GuV.EZUSCHR.betrag = wValue; }

        if (String.Compare("AFINANZ", strTag) == 0) { sl.GuV.AFINANZ.betrag = wValue; }

        if (String.Compare("AABSCHRFINANZ", strTag) == 0) { sl.GuV.AFINANZ.AABSCHRFINANZ.betrag = wValue; }

        if (String.Compare("AVERB", strTag) == 0) { sl.GuV.AFINANZ.AVERB.betrag = wValue; }

        if (String.Compare("AFINANZSP", strTag) == 0) { sl.GuV.AFINANZ.AFINANZSP.betrag = wValue; }

        if (String.Compare("AZINS", strTag) == 0) { sl.GuV.AZINS.betrag = wValue; }

        if (String.Compare("AZINSVERB", strTag) == 0) { sl.GuV.AZINS.AZINSVERB.betrag = wValue; }

        // These tags write leaf nodes directly under sl.GuV with no children in this mapping.
        // "SGEWINN" is the last GuV target before the balance-sheet part begins.
        if (String.Compare("SFINE", strTag) == 0) { sl.GuV.SFINE.betrag = wValue; }

        if (String.Compare("SERVORST", strTag) == 0) { sl.GuV.SERVORST.betrag = wValue; }

        if (String.Compare("SEST", strTag) == 0) { sl.GuV.SEST.betrag = wValue; }

        if (String.Compare("SENST", strTag) == 0) { sl.GuV.SENST.betrag = wValue; }

        if (String.Compare("SONSTST", strTag) == 0) { sl.GuV.SONSTST.betrag = wValue; }

        if (String.Compare("SJAHR", strTag) == 0) { sl.GuV.SJAHR.betrag = wValue; }

        if (String.Compare("SAKAPR", strTag) == 0) { sl.GuV.SAKAPR.betrag = wValue; }

        if (String.Compare("SAGEWR", strTag) == 0) { sl.GuV.SAGEWR.betrag = wValue; }

        if (String.Compare("SZGEWR", strTag) == 0) { sl.GuV.SZGEWR.betrag = wValue; }

        if (String.Compare("GEWVERR", strTag) == 0) { sl.GuV.GEWVERR.betrag = wValue; }

        if (String.Compare("SVORJ", strTag) == 0) { sl.GuV.SVORJ.betrag = wValue; }

        if (String.Compare("SGEWINN", strTag) == 0) { sl.GuV.SGEWINN.betrag = wValue; }

        // From here on the targets switch from sl.GuV to sl.Bilanzmerkmale, but the records still
        // come from the same array and pass through the same loop. The ANVA tree reaches four
        // levels, for example "ISOFT1" writes ANVA.ANVAI.ANVAI1.ISOFT1.
        if (String.Compare("ANVA", strTag) == 0) { sl.Bilanzmerkmale.ANVA.betrag = wValue; }

        if (String.Compare("ANVAI", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAI.betrag = wValue; }

        if (String.Compare("ANVAI1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAI.ANVAI1.betrag = wValue; }

        if (String.Compare("ISOFT1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAI.ANVAI1.ISOFT1.betrag = wValue; }

        if (String.Compare("IKONZESS1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAI.ANVAI1.IKONZESS1.betrag = wValue; }

        // Because the comparison checks the whole string, "ANVAI" matches only its own record and
        // never "ANVAI2" or "ANVAII". Prefix overlap between tags therefore cannot send one record
        // to two nodes.
        if (String.Compare("ANVAI2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAI.ANVAI2.betrag = wValue; }

        if (String.Compare("ANVAI3", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAI.ANVAI3.betrag = wValue; }

        if (String.Compare("ISOFT2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAI.ANVAI3.ISOFT2.betrag = wValue; }

        if (String.Compare("IKONZESS2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAI.ANVAI3.IKONZESS2.betrag = wValue; }

        if (String.Compare("IFIRMW", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAI.ANVAI3.IFIRMW.betrag = wValue; }

        if (String.Compare("ANVAI4", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAI.ANVAI4.betrag = wValue; }

        // ANVAII has five children, and the same leaf stem appears under several of them, told
        // apart only by its suffix. For example, "IBUERO1" goes to ANVAII2, "IBUERO2" to ANVAII3
        // and "IBUERO3" to ANVAII4.
        if (String.Compare("ANVAII", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.betrag = wValue; }

        if (String.Compare("ANVAII1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII1.betrag = wValue; }

        if (String.Compare("IGRUND1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII1.IGRUND1.betrag = wValue; }

        if (String.Compare("IALTBAU1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII1.IALTBAU1.betrag = wValue; }

        if (String.Compare("IBAU1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII1.IBAU1.betrag = wValue; }

        if (String.Compare("ANVAII2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII2.betrag = wValue; }

        if (String.Compare("IBUERO1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII2.IBUERO1.betrag = wValue; }

        if (String.Compare("IRFFN1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII2.IRFFN1.betrag = wValue; }

        if (String.Compare("IGEBRSA1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII2.IGEBRSA1.betrag = wValue; }

        if (String.Compare("IMASCH1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII2.IMASCH1.betrag = wValue; }

        if (String.Compare("ANVAII3", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII3.betrag = wValue; }

        if (String.Compare("ITRANSP1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII3.ITRANSP1.betrag = wValue; }

        if (String.Compare("IBUERO2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII3.IBUERO2.betrag = wValue; }

        if (String.Compare("IRFFN2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII3.IRFFN2.betrag = wValue; }

        if (String.Compare("IGEBRSA2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII3.IGEBRSA2.betrag = wValue; }

        if (String.Compare("IMASCH2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII3.IMASCH2.betrag = wValue; }

        if (String.Compare("IGWG", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII3.IGWG.betrag = wValue; }

        if (String.Compare("ANVAII4", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII4.betrag = wValue; }

        if (String.Compare("IGRUND2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII4.IGRUND2.betrag = wValue; }

        if (String.Compare("IALTBAU2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII4.IALTBAU2.betrag = wValue; }

        if (String.Compare("IBAU2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII4.IBAU2.betrag = wValue; }

        if (String.Compare("IMASCH3", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII4.IMASCH3.betrag = wValue; }

        if (String.Compare("ITRANSP2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII4.ITRANSP2.betrag = wValue; }

        if (String.Compare("IGEBRSA3", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII4.IGEBRSA3.betrag = wValue; }

        if (String.Compare("IBUERO3", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII4.IBUERO3.betrag = wValue; }

        if (String.Compare("IRFFN3", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII4.IRFFN3.betrag = wValue; }

        if (String.Compare("ANVAII5", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAII.ANVAII5.betrag = wValue; }

        // ANVAIII has six direct children and no deeper levels in this mapping.
        if (String.Compare("ANVAIII", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAIII.betrag = wValue; }

        if (String.Compare("ANVAIII1", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAIII.ANVAIII1.betrag = wValue; }

        if (String.Compare("ANVAIII2", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAIII.ANVAIII2.betrag = wValue; }

        if (String.Compare("ANVAIII3", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAIII.ANVAIII3.betrag = wValue; }

        if (String.Compare("ANVAIII4", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAIII.ANVAIII4.betrag = wValue; }

        if (String.Compare("ANVAIII5", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAIII.ANVAIII5.betrag = wValue; }

        if (String.Compare("ANVAIII6", strTag) == 0) { sl.Bilanzmerkmale.ANVA.ANVAIII.ANVAIII6.betrag = wValue; }

        // The UVB tree starts here. Under UVBI, the leaf tags come in pairs whose stems differ
        // only by an LVJ or LBJ prefix, and a numeric suffix selects the sub-node, so "LVJBRENN1"
        // lands in UVBI1 while "LVJBRENN2" lands in UVBI5.
        if (String.Compare("UVB", strTag) == 0) { sl.Bilanzmerkmale.UVB.betrag = wValue; }

        if (String.Compare("UVBI", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.betrag = wValue; }

        if (String.Compare("UVBI1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI1.betrag = wValue; }

        if (String.Compare("LVJBRENN1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI1.LVJBRENN1.betrag = wValue; }

        if (String.Compare("LVJROHST1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI1.LVJROHST1.betrag = wValue; }

        if (String.Compare("LBJBRENN1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI1.LBJBRENN1.betrag = wValue; }

        if (String.Compare("LBJROHST1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI1.LBJROHST1.betrag = wValue; }

        if (String.Compare("UVBI2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI2.betrag = wValue; }

        if (String.Compare("LVJUNFERT1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI2.LVJUNFERT1.betrag = wValue; }

        if (String.Compare("LBJUNFERT1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI2.LBJUNFERT1.betrag = wValue; }

        if (String.Compare("UVBI3", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI3.betrag = wValue; }

        if (String.Compare("LVJHW1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI3.LVJHW1.betrag = wValue; }

        if (String.Compare("LVJFERTIG1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI3.LVJFERTIG1.betrag = wValue; }

        if (String.Compare("LBJHW1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI3.LBJHW1.betrag = wValue; }

        if (String.Compare("LBJFERTIG1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI3.LBJFERTIG1.betrag = wValue; }

        if (String.Compare("UVBI4", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI4.betrag = wValue; }

        if (String.Compare("LVJUNFERT2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI4.LVJUNFERT2.betrag = wValue; }

        if (String.Compare("LBJUNFERT2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI4.LBJUNFERT2.betrag = wValue; }

        // UVBI5 gathers the suffix-2 and suffix-3 variants of the leaf tags used under UVBI1 to
        // UVBI4, so these ten tags go only here.
        if (String.Compare("UVBI5", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI5.betrag = wValue; }

        if (String.Compare("LVJBRENN2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI5.LVJBRENN2.betrag = wValue; }

        if (String.Compare("LVJROHST2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI5.LVJROHST2.betrag = wValue; }

        if (String.Compare("LVJHW2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI5.LVJHW2.betrag = wValue; }

        if (String.Compare("LVJUNFERT3", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI5.LVJUNFERT3.betrag = wValue; }

        if (String.Compare("LVJFERTIG2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI5.LVJFERTIG2.betrag = wValue; }

        if (String.Compare("LBJBRENN2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI5.LBJBRENN2.betrag = wValue; }

        if (String.Compare("LBJROHST2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI5.LBJROHST2.betrag = wValue; }

        if (String.Compare("LBJHW2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI5.LBJHW2.betrag = wValue; }

        if (String.Compare("LBJUNFERT3", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI5.LBJUNFERT3.betrag = wValue; }

        if (String.Compare("LBJFERTIG2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI5.LBJFERTIG2.betrag = wValue; }

        if (String.Compare("UVBI6", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBI.UVBI6.betrag = wValue; }

        // UVBII, UVBIII and UVBIV are the remaining UVB branches. UVBIV has no children in this
        // mapping.
        if (String.Compare("UVBII", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBII.betrag = wValue; }

        if (String.Compare("UVBII1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBII.UVBII1.betrag = wValue; }

        if (String.Compare("UVBII2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBII.UVBII2.betrag = wValue; }

        if (String.Compare("UVBII3", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBII.UVBII3.betrag = wValue; }

        if (String.Compare("UVBII4", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBII.UVBII4.betrag = wValue; }

        if (String.Compare("UVBIII", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBIII.betrag = wValue; }

        if (String.Compare("UVBIII1", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBIII.UVBIII1.betrag = wValue; }

        if (String.Compare("UVBIII2", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBIII.UVBIII2.betrag = wValue; }

        if (String.Compare("UVBIV", strTag) == 0) { sl.Bilanzmerkmale.UVB.UVBIV.betrag = wValue; }

        // RABGBC and AKLST are written directly under sl.Bilanzmerkmale, between the UVB tree and
        // the EKPA tree.
        if (String.Compare("RABGBC", strTag) == 0) { sl.Bilanzmerkmale.RABGBC.betrag = wValue; }

        if (String.Compare("AKLST", strTag) == 0) { sl.Bilanzmerkmale.AKLST.betrag = wValue; }

        if (String.Compare("EKPA", strTag) == 0) { sl.Bilanzmerkmale.EKPA.betrag = wValue; }

        if (String.Compare("EKPAI", strTag) == 0) { sl.Bilanzmerkmale.EKPA.EKPAI.betrag = wValue; }

        if (String.Compare("EKPAII", strTag) == 0) { sl.Bilanzmerkmale.EKPA.EKPAII.betrag = wValue; }

        if (String.Compare("EKPAII1", strTag) == 0) { sl.Bilanzmerkmale.EKPA.EKPAII.EKPAII1.betrag = wValue; }

        if (String.Compare("EKPAII2", strTag) == 0) { sl.Bilanzmerkmale.EKPA.EKPAII.EKPAII2.betrag = wValue; }

        if (String.Compare("EKPAIII", strTag) == 0) { sl.Bilanzmerkmale.EKPA.EKPAIII.betrag = wValue; }

        if (String.Compare("EKPAIII1", strTag) == 0) { sl.Bilanzmerkmale.EKPA.EKPAIII.EKPAIII1.betrag = wValue; }

        if (String.Compare("EKPAIII2", strTag) == 0) { sl.Bilanzmerkmale.EKPA.EKPAIII.EKPAIII2.betrag = wValue; }

        if (String.Compare("EKPAIII3", strTag) == 0) { sl.Bilanzmerkmale.EKPA.EKPAIII.EKPAIII3.betrag = wValue; }

        if (String.Compare("EKPAIV", strTag) == 0) { sl.Bilanzmerkmale.EKPA.EKPAIV.betrag = wValue; }

        if (String.Compare("EKPAV", strTag) == 0) { sl.Bilanzmerkmale.EKPA.EKPAV.betrag = wValue; }

        // INVZUS is a single node directly under sl.Bilanzmerkmale with no children in this
        // mapping.
        if (String.Compare("INVZUS", strTag) == 0) { sl.Bilanzmerkmale.INVZUS.betrag = wValue; }

        // EKPB has four numbered children. Each child and the parent are separate nodes written
        // only by their own tags.
        if (String.Compare("EKPB", strTag) == 0) { sl.Bilanzmerkmale.EKPB.betrag = wValue; }

        if (String.Compare("EKPB1", strTag) == 0) { sl.Bilanzmerkmale.EKPB.EKPB1.betrag = wValue; }

        if (String.Compare("EKPB2", strTag) == 0) { sl.Bilanzmerkmale.EKPB.EKPB2.betrag = wValue; }

        if (String.Compare("EKPB3", strTag) == 0) { sl.Bilanzmerkmale.EKPB.EKPB3.betrag = wValue; }

        if (String.Compare("EKPB4", strTag) == 0) { sl.Bilanzmerkmale.EKPB.EKPB4.betrag = wValue; }

        // EKPC has eight numbered children, the widest single group in the Bilanzmerkmale part of
        // this mapping.
        if (String.Compare("EKPC", strTag) == 0) { sl.Bilanzmerkmale.EKPC.betrag = wValue; }

        if (String.Compare("EKPC1", strTag) == 0) { sl.Bilanzmerkmale.EKPC.EKPC1.betrag = wValue; }

        if (String.Compare("EKPC2", strTag) == 0) { sl.Bilanzmerkmale.EKPC.EKPC2.betrag = wValue; }

        if (String.Compare("EKPC3", strTag) == 0) { sl.Bilanzmerkmale.EKPC.EKPC3.betrag = wValue; }

        if (String.Compare("EKPC4", strTag) == 0) { sl.Bilanzmerkmale.EKPC.EKPC4.betrag = wValue; }

        if (String.Compare("EKPC5", strTag) == 0) { sl.Bilanzmerkmale.EKPC.EKPC5.betrag = wValue; }

        if (String.Compare("EKPC6", strTag) == 0) { sl.Bilanzmerkmale.EKPC.EKPC6.betrag = wValue; }

        if (String.Compare("EKPC7", strTag) == 0) { sl.Bilanzmerkmale.EKPC.EKPC7.betrag = wValue; }

        if (String.Compare("EKPC8", strTag) == 0) { sl.Bilanzmerkmale.EKPC.EKPC8.betrag = wValue; }

        // RABGPD and EKPASO are the last targets tested. After them the loop moves on to the next
        // record, whether or not any test matched.
        if (String.Compare("RABGPD", strTag) == 0) { sl.Bilanzmerkmale.RABGPD.betrag = wValue; }

        if (String.Compare("EKPASO", strTag) == 0) { sl.Bilanzmerkmale.EKPASO.betrag = wValue; }

        // The index is advanced only after all tests for the current record have run. The loop
        // then ends when i equals cnt, so a caller that passes a larger cnt than it has records
        // makes the method read past the end of daten.
        ++i;
      }
      while (i != cnt);
    }
  }
}

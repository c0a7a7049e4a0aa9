/*
 * Checks that the CAMT reader turns ISO 20022 bank XML into Ueberweisung bookings. It covers four
 * cases: a camt.053 credit with its parties, accounts, dates and text; a camt.052 batch entry that
 * is split into its transactions, with pending entries dropped; camt.054 notifications, which are
 * skipped unless asked for; and other ISO 20022 messages, which are not taken as CAMT. Every
 * reading test goes through Read, which loads the XML with ReaderFactory, requires a CAMT reader
 * and collects the bookings in the order the callback gets them.
 */
using System;
using System.Collections.Generic;
using pelsaria.CAMT;
using Xunit;

public class CamtTests
{
    // camt.053.001.02: one credit with a single transaction (AT own account, DE partner).
    public const string Camt053 = @"<?xml version='1.0' encoding='UTF-8'?>
<Document xmlns='urn:iso:std:iso:20022:tech:xsd:camt.053.001.02'><BkToCstmrStmt>
 <GrpHdr><MsgId>STMT-2024-001</MsgId><CreDtTm>2024-03-02T06:00:00</CreDtTm></GrpHdr>
 <Stmt><Id>1</Id>
  <Acct><Id><IBAN>AT611904300234573201</IBAN></Id><Ownr><Nm>Muster Handel GmbH</Nm></Ownr>
   <Svcr><FinInstnId><BIC>BKAUATWWXXX</BIC><Nm>Testbank Wien</Nm></FinInstnId></Svcr></Acct>
  <Ntry><Amt Ccy='EUR'>1234.50</Amt><CdtDbtInd>CRDT</CdtDbtInd><Sts>BOOK</Sts>
   <BookgDt><Dt>2024-03-01</Dt></BookgDt><ValDt><Dt>2024-02-29</Dt></ValDt>
   <BkTxCd><Prtry><Cd>NTRF+166+00931+997</Cd><Issr>ZKA</Issr></Prtry></BkTxCd>
   <NtryDtls><TxDtls><Refs><EndToEndId>RE-4711</EndToEndId></Refs>
    <RltdPties><Dbtr><Nm>Kunde Meier KG</Nm></Dbtr><DbtrAcct><Id><IBAN>DE89370400440532013000</IBAN></Id></DbtrAcct>
     <UltmtDbtr><Nm>Meier Holding</Nm></UltmtDbtr></RltdPties>
    <RltdAgts><DbtrAgt><FinInstnId><BIC>COBADEFFXXX</BIC></FinInstnId></DbtrAgt></RltdAgts>
    <RmtInf><Ustrd>Rechnung 4711</Ustrd><Ustrd>vom 15.02.2024</Ustrd></RmtInf></TxDtls></NtryDtls></Ntry>
 </Stmt></BkToCstmrStmt></Document>";

    /// <summary>
    /// Passing list.Add as the callback keeps the bookings in delivery order, which the index
    /// checks below depend on; "k.xml" is the file name stamped on each booking.
    /// </summary>
    private static List<Ueberweisung> Read(string xml, bool noSkipCamt54 = false)
    {
        var list = new List<Ueberweisung>();
        // LoadXml gives false for a document it does not take (see the last test), so this fails
        // the test before a null reader is used.
        Assert.True(ReaderFactory.LoadXml(xml, out IReader reader));
        Assert.True(reader.IsCAMT);
        reader.GetUeberweisungen(list.Add, "k.xml", noSkipCamt54);
        return list;
    }

    [Fact]
    public void Camt053CreditBecomesOneBookingWithPartiesAccountsAndText()
    {
        // Assert.Single fails on zero or several bookings and returns the one booking.
        var ub = Assert.Single(Read(Camt053));

        Assert.True(ub.Gutschrift);
        Assert.Equal(1234.50m, ub.Betrag);
        Assert.Equal("EUR", ub.Waehrung);
        // The booking date (1 March) and the value date (29 February) differ on purpose, so a swap
        // of BookgDt and ValDt shows up.
        Assert.Equal(new DateTime(2024, 3, 1), ub.Buchungsdatum);
        Assert.Equal(new DateTime(2024, 2, 29), ub.GetDate(UseDate.Valutadatum));
        Assert.Equal("STMT-2024-001", ub.MsgId);
        Assert.Equal("k.xml", ub.FileName);
        Assert.Equal("Kunde Meier KG", ub.Debitor);
        Assert.Equal("Meier Holding", ub.UltimateDebitor);
        Assert.Equal("DE89370400440532013000", ub.DebitorAcct.Iban);
        // The German IBAN is expected to yield characters 5 to 12 as Blz (37040044) and the last
        // ten digits 0532013000 as Knr without the leading zero.
        Assert.Equal("37040044", ub.DebitorAcct.Blz);
        Assert.Equal("532013000", ub.DebitorAcct.Knr);
        Assert.Equal("COBADEFFXXX", ub.DebitorAcct.Bic);
        // The creditor is the statement's own account and owner.
        Assert.Equal("Muster Handel GmbH", ub.Creditor);
        // For the Austrian IBAN the five digits after the check digits give Blz 19043, and
        // 00234573201 gives Knr 234573201 with its leading zeros dropped.
        Assert.Equal("19043", ub.CreditorAcct.Blz);
        Assert.Equal("234573201", ub.CreditorAcct.Knr);
        Assert.Equal("Testbank Wien", ub.Konto.BankName);
        // Both Ustrd lines are expected joined with a single space.
        Assert.Equal("Rechnung 4711 vom 15.02.2024", ub.Verwendungszweck);
        Assert.Equal("NTRF+166+00931+997", ub.Buchungscode);
        Assert.Equal("RE-4711", ub.EndToEndId);
    }

    [Fact]
    public void BatchEntryOfAReportSplitsIntoItsTransactionsAndPendingEntriesAreLeftOut()
    {
        // camt.052.001.08 layout: Sts/Cd, Pty/Nm, BICFI, DtTm.
        string xml = @"<Document xmlns='urn:iso:std:iso:20022:tech:xsd:camt.052.001.08'><BkToCstmrAcctRpt>
 <GrpHdr><MsgId>RPT-1</MsgId></GrpHdr>
 <Rpt><Acct><Id><Othr><Id>12345678</Id></Othr></Id></Acct>
  <Ntry><Amt Ccy='EUR'>300.00</Amt><CdtDbtInd>DBIT</CdtDbtInd><Sts><Cd>BOOK</Cd></Sts><BookgDt><DtTm>2024-03-05T23:30:00+01:00</DtTm></BookgDt>
   <NtryDtls>
    <TxDtls><Amt Ccy='EUR'>100.00</Amt><RltdPties><Cdtr><Pty><Nm>Lieferant A</Nm></Pty></Cdtr></RltdPties>
     <RltdAgts><CdtrAgt><FinInstnId><BICFI>GIBAATWWXXX</BICFI></FinInstnId></CdtrAgt></RltdAgts></TxDtls>
    <TxDtls><AmtDtls><TxAmt><Amt Ccy='EUR'>200.00</Amt></TxAmt></AmtDtls><RltdPties><Cdtr><Pty><Nm>Lieferant B</Nm></Pty></Cdtr></RltdPties></TxDtls>
   </NtryDtls></Ntry>
  <Ntry><Amt Ccy='EUR'>9.99</Amt><CdtDbtInd>CRDT</CdtDbtInd><Sts><Cd>PDNG</Cd></Sts></Ntry>
 </Rpt></BkToCstmrAcctRpt></Document>";

        // The 300.00 entry is expected to give one booking per TxDtls: 100 from TxDtls/Amt and 200
        // from AmtDtls/TxAmt/Amt. The PDNG entry of 9.99 is expected to give none, so the count is
        // 2.
        var list = Read(xml);

        Assert.Equal(2, list.Count);
        Assert.Equal(new[] { 100m, 200m }, new[] { list[0].Betrag, list[1].Betrag });
        Assert.Equal("Lieferant A", list[0].Creditor);
        Assert.Equal("GIBAATWWXXX", list[0].CreditorAcct.Bic);
        Assert.Equal("Lieferant B", list[1].Creditor);
        Assert.False(list[1].Gutschrift);
        // The DtTm 2024-03-05T23:30+01:00 is expected to give 5 March, the day as written, with
        // the time dropped.
        Assert.Equal(new DateTime(2024, 3, 5), list[1].Buchungsdatum);
        // For this debit, the report's own account (Othr/Id, no IBAN) is expected on the debtor
        // side, with the number in Knr.
        Assert.Equal("12345678", list[1].DebitorAcct.Knr);
    }

    [Fact]
    public void Camt054NotificationIsSkippedUnlessAskedFor()
    {
        // BkToCstmrStmt is replaced before "Stmt>". In the other order, "Stmt>" would also change
        // the root's name, into BkToCstmrNtfctn.
        string xml = Camt053.Replace("camt.053.001.02", "camt.054.001.02").Replace("BkToCstmrStmt", "BkToCstmrDbtCdtNtfctn").Replace("Stmt>", "Ntfctn>");

        Assert.Empty(Read(xml));
        // The same notification gives no booking by default and the one 1234.50 booking when
        // noSkipCamt54 is true.
        Assert.Equal(1234.50m, Assert.Single(Read(xml, true)).Betrag);
    }

    [Fact]
    public void OtherIso20022MessageIsNoCamt()
    {
        // A pain.001 message is still an ISO 20022 Document, so it loads, but it is not CAMT; a
        // root outside that namespace does not load at all.
        Assert.True(ReaderFactory.LoadXml("<Document xmlns='urn:iso:std:iso:20022:tech:xsd:pain.001.001.03'><CstmrCdtTrfInitn/></Document>", out IReader reader));
        Assert.False(reader.IsCAMT);
        Assert.False(ReaderFactory.LoadXml("<archive/>", out reader));
    }
}

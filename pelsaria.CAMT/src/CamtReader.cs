/*
 * Turns a camt message into Ueberweisung objects, handed one at a time to a callback. The
 * constructor takes the root's first child element and sets kind from its local name. That name
 * also names the per-account elements (Rpt, Stmt, Ntfctn) that GetUeberweisungen walks. For any
 * other message kind stays null, so IsCAMT is false and nothing is read. Each booked entry is
 * split into its transaction details, and Read fills one booking from the entry and one
 * transaction. The statement's account block then fills the own-side party fields that are still
 * empty.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace pelsaria.CAMT
{
    /// <summary>
    /// Reads the ISO 20022 bank-to-customer messages camt.052 (report), camt.053 (statement) and
    /// camt.054 (notification) of any version: elements are found by local name, so the
    /// namespace version and the party layouts of 001.02 (Dbtr/Nm) and 001.08 (Dbtr/Pty/Nm)
    /// read alike.
    /// </summary>
    internal class CamtReader : IReader
    {
        /// <summary>
        /// A prefix, so camt.052, .053 and .054 namespaces of every version pass this check; the
        /// switch below decides the kind.
        /// </summary>
        private const string CamtNamespace = "urn:iso:std:iso:20022:tech:xsd:camt.05";

        private readonly XmlElement message;

        private readonly string kind;

        public CamtReader(XmlDocument doc)
        {
            // ReaderFactory.Create has already checked that DocumentElement exists. OfType skips
            // whitespace and comment nodes, so the first element child is the message.
            this.message = doc.DocumentElement.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            if (this.message != null && this.message.NamespaceURI.StartsWith(CamtNamespace, StringComparison.Ordinal))
            {
                switch (this.message.LocalName)
                {
                    case "BkToCstmrAcctRpt":
                        this.kind = "Rpt";
                        break;
                    case "BkToCstmrStmt":
                        this.kind = "Stmt";
                        break;
                    case "BkToCstmrDbtCdtNtfctn":
                        this.kind = "Ntfctn";
                        break;
                }
            }
        }

        public bool IsCAMT
        {
            get { return this.kind != null; }
        }

        public string MsgId
        {
            get { return Text(this.message, "GrpHdr", "MsgId"); }
        }

        public void GetUeberweisungen(NotifyUeberweisung insert, string filename, bool noSkipCamt54)
        {
            if (!this.IsCAMT || (this.kind == "Ntfctn" && !noSkipCamt54))
                return;
            string msgId = this.MsgId;
            // kind doubles as the element name; for example, a camt.053 message holds one Stmt per
            // account, each with its own Acct and entries.
            foreach (XmlElement stmt in Children(this.message, this.kind))
            {
                XmlElement acct = Child(stmt, "Acct");
                Acct konto = ReadAcct(acct, Child(acct, "Svcr"));
                string owner = Text(acct, "Ownr", "Nm");
                foreach (XmlElement ntry in Children(stmt, "Ntry"))
                {
                    // Pending and information-only entries are not booked yet.
                    string sts = Text(ntry, "Sts");
                    // An entry without Sts counts as booked; only an explicit status other than
                    // BOOK is skipped.
                    if (sts.Length > 0 && sts != "BOOK")
                        continue;
                    XmlElement[] txs = Children(ntry, "NtryDtls").SelectMany(d => Children(d, "TxDtls")).ToArray();
                    // An entry without transaction details still yields one booking, read from the
                    // entry alone through a null tx.
                    if (txs.Length == 0)
                        txs = new XmlElement[] { null };
                    foreach (XmlElement tx in txs)
                    {
                        // single lets Read fall back to the entry amount, which is right only for
                        // one transaction: a batch of debits of 10, 20 and 30 has entry Amt 60,
                        // which must not go onto each.
                        Ueberweisung ub = Read(ntry, tx, txs.Length == 1);
                        ub.FileName = filename;
                        ub.MsgId = msgId;
                        ub.Konto = konto;
                        // The own account is the creditor side of a credit and the debtor side of
                        // a debit; where the transaction leaves that side empty, the statement
                        // owner and account fill it.
                        if (ub.Gutschrift)
                        {
                            if (ub.Creditor.Length == 0)
                                ub.Creditor = owner;
                            if (string.IsNullOrEmpty(ub.CreditorAcct.Iban) && string.IsNullOrEmpty(ub.CreditorAcct.Knr))
                                ub.CreditorAcct = konto;
                        }
                        else
                        {
                            if (ub.Debitor.Length == 0)
                                ub.Debitor = owner;
                            if (string.IsNullOrEmpty(ub.DebitorAcct.Iban) && string.IsNullOrEmpty(ub.DebitorAcct.Knr))
                                ub.DebitorAcct = konto;
                        }
                        insert(ub);
                    }
                }
            }
        }

        private static Ueberweisung Read(XmlElement ntry, XmlElement tx, bool single)
        {
            Ueberweisung ub = new Ueberweisung();
            // The transaction amount comes first, else the amount in transaction currency under
            // AmtDtls.
            XmlElement amt = Child(tx, "Amt") ?? Child(tx, "AmtDtls", "TxAmt", "Amt");
            if (amt == null && single)
                amt = Child(ntry, "Amt");
            // camt amounts use a dot, e.g. "1234.50", so they are parsed with the invariant
            // culture; a non-numeric amount throws FormatException.
            ub.Betrag = amt == null ? 0m : decimal.Parse(amt.InnerText, NumberStyles.Number, CultureInfo.InvariantCulture);
            ub.Waehrung = amt == null ? string.Empty : amt.GetAttribute("Ccy");
            string ind = Text(tx, "CdtDbtInd");
            // The transaction's indicator wins over the entry's; anything but CRDT, including no
            // indicator at all, counts as a debit.
            ub.Gutschrift = (ind.Length > 0 ? ind : Text(ntry, "CdtDbtInd")) == "CRDT";
            ub.Buchungsdatum = Date(Child(ntry, "BookgDt"));
            ub.Valutadatum = Date(Child(ntry, "ValDt"));

            // With tx null every lookup below gives empty strings, so parties and accounts stay
            // empty for entry-only bookings.
            XmlElement pties = Child(tx, "RltdPties");
            XmlElement agts = Child(tx, "RltdAgts");
            ub.Debitor = PartyName(Child(pties, "Dbtr"));
            ub.UltimateDebitor = PartyName(Child(pties, "UltmtDbtr"));
            ub.DebitorAcct = ReadAcct(Child(pties, "DbtrAcct"), Child(agts, "DbtrAgt"));
            ub.Creditor = PartyName(Child(pties, "Cdtr"));
            ub.UltimateCreditor = PartyName(Child(pties, "UltmtCdtr"));
            ub.CreditorAcct = ReadAcct(Child(pties, "CdtrAcct"), Child(agts, "CdtrAgt"));

            XmlElement rmtInf = Child(tx, "RmtInf");
            // Unstructured lines are joined with spaces; if there are none, the structured
            // creditor reference is used, then additional transaction information, then additional
            // entry information, and the first non-empty one wins.
            string zweck = string.Join(" ", Children(rmtInf, "Ustrd").Select(u => u.InnerText.Trim()));
            if (zweck.Length == 0)
                zweck = Text(rmtInf, "Strd", "CdtrRefInf", "Ref");
            if (zweck.Length == 0)
                zweck = Text(tx, "AddtlTxInf");
            if (zweck.Length == 0)
                zweck = Text(ntry, "AddtlNtryInf");
            ub.Verwendungszweck = zweck;
            ub.EndToEndId = Text(tx, "Refs", "EndToEndId");
            string code = Text(tx, "BkTxCd", "Prtry", "Cd");
            // Same precedence as the indicator: the transaction's proprietary code, else the
            // entry's.
            ub.Buchungscode = code.Length > 0 ? code : Text(ntry, "BkTxCd", "Prtry", "Cd");
            return ub;
        }

        /// <summary>A CashAccount (Id/IBAN or Id/Othr/Id) and its agent's FinInstnId.</summary>
        private static Acct ReadAcct(XmlElement acct, XmlElement agent)
        {
            // BICFI is read first and BIC is the fallback. The clearing member id becomes Blz,
            // which Acct takes from an AT or DE IBAN when it is empty.
            XmlElement fin = Child(agent, "FinInstnId");
            string bic = Text(fin, "BICFI");
            return new Acct(Text(acct, "Id", "IBAN"), Text(acct, "Id", "Othr", "Id"), bic.Length > 0 ? bic : Text(fin, "BIC"),
                Text(fin, "ClrSysMmbId", "MmbId"), Text(fin, "Nm"));
        }

        private static string PartyName(XmlElement party)
        {
            string name = Text(party, "Nm");
            return name.Length > 0 ? name : Text(party, "Pty", "Nm");
        }

        private static DateTime Date(XmlElement dateAndDateTime)
        {
            // Dt is preferred over DtTm. A missing date gives DateTime.MinValue, and ten or more
            // characters not in yyyy-MM-dd form throw FormatException.
            string s = Text(dateAndDateTime, "Dt");
            if (s.Length == 0)
                s = Text(dateAndDateTime, "DtTm");
            // The calendar day as the bank wrote it, whatever the time zone of a DtTm.
            return s.Length < 10 ? DateTime.MinValue : DateTime.ParseExact(s.Substring(0, 10), "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        private static XmlElement[] Children(XmlElement e, string name)
        {
            if (e == null)
                return new XmlElement[0];
            // Only direct children are matched, by local name, so any prefix or namespace version
            // fits; a null parent gives an empty array, so callers can chain.
            return e.ChildNodes.OfType<XmlElement>().Where(c => c.LocalName == name).ToArray();
        }

        private static XmlElement Child(XmlElement e, params string[] path)
        {
            // Walks the path one level at a time, taking the first matching child; a null start or
            // any missing step returns null.
            foreach (string name in path)
            {
                if (e == null)
                    return null;
                e = e.ChildNodes.OfType<XmlElement>().FirstOrDefault(c => c.LocalName == name);
            }
            return e;
        }

        private static string Text(XmlElement e, params string[] path)
        {
            e = Child(e, path);
            // InnerText joins all descendant text before trimming; a missing element gives an
            // empty string, never null.
            return e == null ? string.Empty : e.InnerText.Trim();
        }
    }
}

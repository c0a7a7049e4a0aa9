using System;
using pelsaria.CAMT;

namespace Camt
{
    internal unsafe partial class ImportHelper
    {
        private delegate* unmanaged[Cdecl]<ZAHLUNG*, void*, void> pfnInsert;

        /// <summary>
        /// pfnInsert is the host's callback; it receives each record and pCookie unchanged.
        /// </summary>
        public ImportHelper(void* pCookie, delegate* unmanaged[Cdecl]<ZAHLUNG*, void*, void> pfnInsert, UseDate useDate)
        {
            this.pCookie = pCookie;
            this.pfnInsert = pfnInsert;
            this.useDate = useDate;
        }

        /// <summary>
        /// The NotifyUeberweisung callback: one booking becomes one zeroed ZAHLUNG record for the
        /// host. Debits carry a negative amount.
        /// </summary>
        public void Insert(pelsaria.CAMT.Ueberweisung ub)
        {
            ZAHLUNG zahlung = default(ZAHLUNG);
            ZAHLUNG* zh = &zahlung;
            this.bank = ub.Konto;
            if (ub.Gutschrift)
            {
                this.InsertCreditData(ub, (Acct)this.bank, zh);
            }
            else
            {
                this.InsertDebitData(ub, (Acct)this.bank, zh);
            }
            decimal betrag = ub.Gutschrift ? ub.Betrag : -ub.Betrag;
            Module1.netstrncpy_s((sbyte*)zh, 15u, betrag.ToString(ImportHelper.numberformat, ImportHelper.nfi), 14u);
            Module1.netstrncpy_s((sbyte*)zh + 59, 9u, ub.GetDate(this.useDate).ToString("yyyyMMdd"), 8u);
            Module1.netstrncpy_s((sbyte*)zh + 339, 141u, ub.Verwendungszweck, 140u);
            // "NTRF+166+00931+997": the parts go to SetText by position.
            string[] parts = ub.Buchungscode.Split('+');
            for (int i = 0; i < parts.Length; i++)
            {
                this.SetText(zh, i, parts[i]);
            }
            this.pfnInsert(zh, this.pCookie);
        }

        /// <summary>
        /// Copies the account's fields into the buffers; empty fields leave a buffer as it is, so a
        /// second call only overwrites what it knows.
        /// </summary>
        protected void GetAccount(Acct acct, sbyte* knr, uint knrSize, sbyte* blz, uint blzSize, sbyte* bankName, uint bankNameSize, sbyte* bic, uint bicSize, sbyte* iban, uint ibanSize)
        {
            if (!string.IsNullOrEmpty(acct.Knr))
                Module1.netstrncpy_s(knr, knrSize, acct.Knr, knrSize - 1u);
            if (!string.IsNullOrEmpty(acct.Blz))
                Module1.netstrncpy_s(blz, blzSize, acct.Blz, blzSize - 1u);
            if (!string.IsNullOrEmpty(acct.BankName))
                Module1.netstrncpy_s(bankName, bankNameSize, acct.BankName, bankNameSize - 1u);
            if (!string.IsNullOrEmpty(acct.Bic))
                Module1.netstrncpy_s(bic, bicSize, acct.Bic, bicSize - 1u);
            if (!string.IsNullOrEmpty(acct.Iban))
                Module1.netstrncpy_s(iban, ibanSize, acct.Iban, ibanSize - 1u);
        }
    }
}

/*
 * Fills a native ZAHLUNG record with account, name and text data from a CAMT transfer, addressing
 * its fields as raw bytes at fixed offsets. InsertCreditData and InsertDebitData write the same
 * fields but swap which side of the transfer goes into the own-account fields and which goes into
 * the partner fields. SetText writes one of three short text slots chosen by an index. Each string
 * copy passes a buffer size one larger than the character count, for example 28 and 27 for names.
 */
using System.Globalization;
using System;
using pelsaria.CAMT;
using System.Diagnostics.CodeAnalysis;

namespace Camt
{
    [SuppressMessage("Microsoft.Design", "CA1401:PInvokesShouldNotBeVisible", Justification = "Module1 is unmanaged and we never exposue anything")]
    internal unsafe partial class ImportHelper 
    {
        private void* pCookie;

        private pelsaria.CAMT.UseDate useDate;

        private ValueType bank;

        private static NumberFormatInfo nfi;

        private static string numberformat = "000000000.00";

        private bool bSwap601;

        static ImportHelper()
        {
            // InvariantCulture's NumberFormat is read-only, so it is cloned before the separator
            // is changed; assigning to the original would throw InvalidOperationException. With
            // nfi, the numberformat pattern renders 1234.5 as 000001234,50.
            ImportHelper.nfi = (CultureInfo.InvariantCulture.NumberFormat.Clone() as NumberFormatInfo);
            ImportHelper.nfi.NumberDecimalSeparator = ",";
        }

        /// <summary>
        /// Treats the creditor as the own side. Its account goes to offsets 245, 100, 1287, 257 and
        /// 110, and its names go to 217 and 1343. The debtor goes into the partner fields.
        /// </summary>
        public void InsertCreditData(pelsaria.CAMT.Ueberweisung ub, Acct myAccount, ZAHLUNG* zh)
        {
            sbyte* partnerBankCode = (sbyte*)zh + 15;
            sbyte* ownBankCode = (sbyte*)zh + 100;
            sbyte* ownAccount = (sbyte*)zh + 245;
            this.GetAccount(ub.CreditorAcct, ownAccount, 12u, ownBankCode, 10u, (sbyte*)zh + 1287, 28u, (sbyte*)zh + 257, 35u, (sbyte*)zh + 110, 34u);
            // Targets exactly the same offsets as the previous call, so whatever GetAccount stores
            // from myAccount replaces what it stored from the creditor account.
            this.GetAccount(myAccount, ownAccount, 12u, ownBankCode, 10u, (sbyte*)zh + 1287, 28u, (sbyte*)zh + 257, 35u, (sbyte*)zh + 110, 34u);
            Module1.netstrncpy_s((sbyte*)zh + 217, 28u, ub.Creditor, 27u);
            Module1.netstrncpy_s((sbyte*)zh + 1343, 28u, ub.UltimateCreditor, 27u);
            this.GetAccount(ub.DebitorAcct, (sbyte*)zh + 292, 12u, partnerBankCode, 10u, (sbyte*)zh + 1259, 28u, (sbyte*)zh + 304, 35u, (sbyte*)zh + 25, 34u);
            Module1.netstrncpy_s((sbyte*)zh + 189, 28u, ub.Debitor, 27u);
            Module1.netstrncpy_s((sbyte*)zh + 1315, 28u, ub.UltimateDebitor, 27u);
        }

        /// <summary>
        /// Mirrors InsertCreditData with the debtor as the own side. Names at 217 and 189 follow
        /// the own/partner split. The ultimate-party slots keep their roles instead: the ultimate
        /// debtor is at 1315 and the ultimate creditor at 1343 in both methods.
        /// </summary>
        public void InsertDebitData(pelsaria.CAMT.Ueberweisung ub, Acct myAccount, ZAHLUNG* zh)
        {
            sbyte* partnerBankCode = (sbyte*)zh + 15;
            sbyte* ownBankCode = (sbyte*)zh + 100;
            sbyte* ownAccount = (sbyte*)zh + 245;
            this.GetAccount(ub.DebitorAcct, ownAccount, 12u, ownBankCode, 10u, (sbyte*)zh + 1287, 28u, (sbyte*)zh + 257, 35u, (sbyte*)zh + 110, 34u);
            this.GetAccount(myAccount, ownAccount, 12u, ownBankCode, 10u, (sbyte*)zh + 1287, 28u, (sbyte*)zh + 257, 35u, (sbyte*)zh + 110, 34u);
            Module1.netstrncpy_s((sbyte*)zh + 217, 28u, ub.Debitor, 27u);
            Module1.netstrncpy_s((sbyte*)zh + 1315, 28u, ub.UltimateDebitor, 27u);
            this.GetAccount(ub.CreditorAcct, (sbyte*)zh + 292, 12u, partnerBankCode, 10u, (sbyte*)zh + 1259, 28u, (sbyte*)zh + 304, 35u, (sbyte*)zh + 25, 34u);
            Module1.netstrncpy_s((sbyte*)zh + 189, 28u, ub.Creditor, 27u);
            Module1.netstrncpy_s((sbyte*)zh + 1343, 28u, ub.UltimateCreditor, 27u);
        }

        /// <summary>
        /// The slots are packed back to back. Index 0 writes 4 chars at 1241 (5 bytes), index 1
        /// writes 3 at 1246 (4 bytes) and index 3 writes 4 at 1250 (5 bytes). Index 2 and any other
        /// value return without writing.
        /// </summary>
        protected void SetText(ZAHLUNG* zh, int plus, string s)
        {
            switch (plus)
            {
                case 0:
                    Module1.netstrncpy_s((sbyte*)zh + 1241, 5u, s, 4u);
                    return;
                case 1:
                    Module1.netstrncpy_s((sbyte*)zh + 1246, 4u, s, 3u);
                    return;
                default:
                    if (plus != 3u)
                    {
                        return;
                    }
                    Module1.netstrncpy_s((sbyte*)zh + 1250, 5u, s, 4u);
                    return;
            }
        }
    }
}

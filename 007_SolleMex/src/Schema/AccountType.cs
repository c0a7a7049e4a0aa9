/*
 * Kinds of account a posting side can refer to; the exporter checks for debtor and creditor
 * accounts.
 */
namespace SolleMex.Schema
{
    public enum AccountType
    {
        ImpersonalAccount,
        DebtorAccount,
        CreditorAccount,
        PersonalAssetAccount
    }
}

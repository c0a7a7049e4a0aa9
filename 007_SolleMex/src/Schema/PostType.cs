/*
 * Posting kinds with explicit numeric values, zero meaning undefined, ranging from expenses and
 * revenue to clearing unpaid amounts.
 */
namespace SolleMex.Schema
{
    public enum PostType
    {
        Undefined = 0,
        ExpensePosting = 1,
        RevenuePosting = 2,
        TransferPosting = 3,
        ClearUnpaidAmount = 4,
        ClearUnpaidAmountWithDiscount = 5,
        ClearUnpaidAmountWithDiscountCreditor = 6
    }
}

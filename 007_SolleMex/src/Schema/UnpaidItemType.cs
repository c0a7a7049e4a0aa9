/*
 * Role of a posting toward an unpaid item: none, clearing or creation.
 */
namespace SolleMex.Schema
{
    public enum UnpaidItemType
    {
        None,
        Clearing,
        Creation
    }
}

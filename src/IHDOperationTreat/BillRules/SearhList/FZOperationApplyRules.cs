/*
 * Declares an internal class in this namespace that has no members.
 */
namespace DataDeal.IHDOperationTreat.BillRules.SearhList
{
    class FZOperationApplyRules
    {
    }
}

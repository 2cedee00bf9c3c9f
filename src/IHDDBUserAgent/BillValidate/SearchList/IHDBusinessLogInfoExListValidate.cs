/*
 * Declares an internal class with no members in this validation namespace.
 */
namespace DataDeal.IHDDBUserAgent.BillValidate.SearchList
{
    class IHDBusinessLogInfoExListValidate
    {
    }
}

/*
 * Internal class with only an empty constructor and no members.
 */
using EMRS.DataModel;


namespace DataDeal.IHDPatInfo.BillRules.SearchList
{
    class PatVisitInfoRules
    {
        public PatVisitInfoRules()
        {
        }
    }
}

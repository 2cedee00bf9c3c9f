/*
 * Declares an internal class with only an empty parameterless constructor.
 */
using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDPatInfo.BillDAO.SearchList
{
    class PatVisitInfoDA0
    {
        public PatVisitInfoDA0()
        {
        }
    }
}

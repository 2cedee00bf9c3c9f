/*
 * Declares a business-log search that takes a query object and fills a ref list.
 */
using EMRS.DataModel;

namespace DataDeal.IHDDBUserAgent.BillRules.SearchList
{
    public interface IIHDBusinessLogInfoExListRule
    {
        int SearchLog(IHDBusinessLogQry clsBusinessLogQry,
                      ref IHDBusinessLogInfoExList clsListBusinessLog);
    }
}

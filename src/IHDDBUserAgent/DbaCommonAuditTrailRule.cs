/*
 * GetDBAuditLog returns 0 without reading the client ID or changing the audit log list.
 */
using EMRS.DataModel;
using ModelMapping;

namespace DataDeal.IHDDBUserAgent
{
    /// <summary>
    /// T10IHDBusinessInfo 的规则类
    /// </summary>
    public class DbaCommonAuditTrailRule
    {
        public int GetDBAuditLog(string strClientID, ref IHDDBAuditLogList clsListDBAuditLog)
        {
            return 0;
        }
    }
}

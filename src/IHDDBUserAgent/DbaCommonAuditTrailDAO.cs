/*
 * Declares a class that has only an empty parameterless constructor and no other members.
 */
using ModelMapping;

namespace DataDeal.IHDDBUserAgent
{
    public class DbaCommonAuditTrailDAO
    {
        public DbaCommonAuditTrailDAO()
        {
        }
    }
}

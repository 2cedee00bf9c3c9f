using ModelMapping;
using EMRS.DataModel;

namespace DataDeal.IHDSystemInfo
{
    /// <summary>
    /// Has no members of its own; everything comes from CIHDDBBase.
    /// </summary>
    public class SystemPolicyValidate:CIHDDBBase
    {
    }
}
